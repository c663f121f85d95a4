/*
 * Keeps one static hit counter that callers reset, increment and show in a modal Visual Basic
 * message box with a single OK button.
 */
using System;

namespace PPSData.FastroutingData
{
    public class DebugData
    {
        public static int HitCounter;

        /// <summary>
        /// Every catch in this class throws a new Exception with no message and no inner exception,
        /// so details of the original error are not passed on.
        /// </summary>
        public static void ClearHitCounter()
        {
            try
            {
                HitCounter = 0;
            }
            catch (Exception ex)
            {
                throw new Exception();
            }
        }

        public static void IncreaseHitCounter()
        {
            try
            {
                HitCounter += 1;
            }
            catch (Exception ex)
            {
                throw new Exception();
            }
        }

        public static void ShowHitCounts()
        {
            try
            {
                Microsoft.VisualBasic.Interaction.MsgBox("Hit count: " + HitCounter.ToString(), 
                    Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
            }
            catch (Exception ex)
            {
                throw new Exception();
            }
        }
    }
}
