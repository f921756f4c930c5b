/*
 * Declares the screen's physical width and height in inches, and turns a length in inches into a
 * width or height request.
 */
namespace Framework.Services
{
    /// <summary>
    /// 屏幕尺寸：英寸与界面单位的换算
    /// </summary>
    public interface IDisplayService
    {
        double ScreenWidthInches();

        double ScreenHeightInches();

        double WidthRequestInInches(double inches);

        double HeightRequestInInches(double inches);
    }
}
