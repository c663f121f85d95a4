/*
 * Reads an image file's pixel size and resolution and computes the factor that scales its printed
 * size to a target size in centimetres. Setting SourceFilePath loads the bitmap and caches its
 * dimensions, so it must be set before GetScaleForTargetDimensions is called. Dispose releases the
 * loaded bitmap.
 */
using System;

namespace SELNOTIX
{
public class GraphicsDimensioner : IDisposable
{
    private System.Drawing.Bitmap c_bmpS;
    private float c_sgS_hPx;
    private float c_sgS_HorRes;
    private float c_sgS_wPx;
    private float c_sgS_VerRes;
    private string _sSourceFilePath = "";
    public string SourceFilePath
    {
        get { return _sSourceFilePath; }
        set
        {
            //open file
            _sSourceFilePath = value;
            // The bitmap stays open until Dispose, and its sizes are read only here.
            c_bmpS = new System.Drawing.Bitmap(_sSourceFilePath);
            c_sgS_hPx = c_bmpS.Height;
            c_sgS_HorRes = c_bmpS.HorizontalResolution;
            c_sgS_wPx = c_bmpS.Width;
            c_sgS_VerRes = c_bmpS.VerticalResolution;
        }
    }
    private string _sResultFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\GraphicsResizeResult.bmp";
    public string ResultFilePath
    {
        get { return _sResultFilePath; }
        set
        {
            _sResultFilePath = value;
        }
    }

    public GraphicsDimensioner()
    {
    }

    /// <summary>
    /// Size in cm is pixels divided by DPI times 2.54. For example, 300 px at 150 DPI is 5.08 cm,
    /// so a 2.54 cm target gives 0.5. Width is used whenever sgT_wCm is non-zero, and height
    /// otherwise. If SourceFilePath was never set, the cached zeros give NaN.
    /// </summary>
    public double GetScaleForTargetDimensions(float sgT_hCm, float sgT_wCm = 0f)
    {
        double dbScale = 1;
        double dbSource_hCm = c_sgS_hPx / c_sgS_VerRes * 2.54;
        double dbS_OF_T_h = sgT_hCm / dbSource_hCm;
        double dbSource_wCm = c_sgS_wPx / c_sgS_HorRes * 2.54;
        double dbS_OF_T_w = sgT_wCm / dbSource_wCm;
        if (sgT_wCm == 0)
        {
            dbScale = dbS_OF_T_h;
        }
        else
        {
            dbScale = dbS_OF_T_w;
        }

        return dbScale;
    }

    public void Dispose()
    {
        if (c_bmpS != null)
        {
            c_bmpS.Dispose();
        }
    }
}
}
