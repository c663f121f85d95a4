/*
 * Builds the line geometry of a wind symbol: a staff from the origin up to negative y, plus
 * pennants and barbs whose counts come from the speed rounded to steps of 5. Each call replaces
 * _Shapes and _MainLine, which hold the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Map
{
    public partial class clsMap : IDisposable
    {
        #region WindSymbol
        public partial class WindSymbol
        {
            private void Initialize(Int32 WindSpeed, string Hemisphere)
            {
                Int32 barbLength = 10;
                Int32 barbDrop = 5;
                Int32 halfLength = (Int32)Math.Round(barbLength / 2d);
                Int32 halfDrop = (Int32)Math.Round(barbDrop / 2d);
                Int32 spacing = 2;

                try
                {
                    this._Shapes = new List<Shape>();

                    // Speeds above 182 get a longer staff so the extra pennants fit.
                    if (WindSpeed > 182)
                    {
                        this._MainLine = 35;
                    }
                    else
                    {
                        this._MainLine = 25;
                    }

                    Int32 top = -this._MainLine;

                    Shape staff = new Shape();
                    staff.AddPoint(new Point(0, 0));
                    staff.AddPoint(new Point(0, top));
                    this._Shapes.Add(staff);

                    // "S" mirrors pennants and barbs onto the negative x side; their vertical
                    // drops are unchanged.
                    if (Hemisphere == "S")
                    {
                        halfLength *= -1;
                        barbLength *= -1;
                    }

                    // Outside 3..247 only the staff is drawn.
                    if (WindSpeed > 2 && WindSpeed <= 247)
                    {
                        // Each unit is 5 knots: a pennant is 10 units, a full barb 2, a half barb 1.
                        Int32 units = (WindSpeed + 2) / 5;
                        // Example: 65 gives units 13, so 1 pennant, (3)/2 = 1 full barb and a half
                        // barb, which sum to 65.
                        Int32 pennants = units / 10;
                        Int32 fullBarbs = (units % 10) / 2;
                        bool halfBarb = (units % 2) == 1;

                        for (Int32 i = 0; i < pennants; i++)
                        {
                            Int32 y = top + 3 * i * spacing;
                            this._Shapes.Add(new Shape(true, new Point(0, y), new Point(barbLength, y), new Point(0, y + barbDrop)));
                        }

                        // Barbs after pennants start one spacing step past the last pennant's
                        // slot, so one pennant puts the first barb at top + 8.
                        Int32 position = pennants == 0 ? 0 : 3 * pennants + 1;

                        for (Int32 i = 0; i < fullBarbs; i++)
                        {
                            Int32 y = top + position * spacing;
                            this._Shapes.Add(new Shape(new Point(0, y), new Point(barbLength, y - barbDrop)));
                            position++;
                        }

                        if (halfBarb)
                        {
                            Int32 y = top + position * spacing;
                            this._Shapes.Add(new Shape(new Point(0, y), new Point(halfLength, y - halfDrop)));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is rethrown with the original kept as the inner exception.
                    throw new Exception("Map - WindSymbol", ex);
                }
            }
        }
        #endregion
    }
}
