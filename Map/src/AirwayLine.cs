/*
 * Holds a pen and two points for one line segment; the pen can be replaced later, while FromPoint
 * and ToPoint are set only by the constructor.
 */
using System.Drawing;

namespace Map
{
    public class AirwayLine
    {
        public Pen Pen { get; set; }

        /// <summary>
        /// FromPoint reads and writes this property, so setting it directly changes FromPoint.
        /// </summary>
        public Point m_FromPoint { get; set; }

        public Point FromPoint
        {
            get
            {
                return m_FromPoint;
            }
            private set
            {
                m_FromPoint = value;
            }
        }

        public Point m_ToPoint { get; set; }

        public Point ToPoint
        {
            get
            {
                return m_ToPoint;
            }
            private set
            {
                m_ToPoint = value;
            }
        }

        public AirwayLine(Pen pen, Point pFrom, Point pTo)
        {
            Pen = pen;
            FromPoint = pFrom;
            ToPoint = pTo;
        }
    }
}
