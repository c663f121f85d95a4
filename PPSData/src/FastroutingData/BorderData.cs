/*
 * Turns a border shape into a BorderPolygon map shape in chart colours, labelled with the border's
 * ID; any failure, null input included, resurfaces as a plain Exception carrying only the
 * original's text.
 */
using System;
using SelnoTix.Legacy.MapItems;




namespace PPSData.FastroutingData {
	public class BorderData {
		public static clsMapShape GetMapShape(clsBorderShape BorderShape) {
			try {
				clsMapShape MapShape = new clsMapShape(MapItemType.BorderPolygon, BorderShape.Positions, SelnoTix.Legacy.MapItems.Colors.ChartLineColor, SelnoTix.Legacy.MapItems.Colors.ChartColor);
				MapShape.LabelText = BorderShape.ID;
				return MapShape;
			} catch (Exception ex) {
				throw new Exception(ex.ToString());
			}
		}
	}
}
