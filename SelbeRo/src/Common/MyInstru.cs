/*
 * Gives a new instrument default image and style from INI settings. The configured image is kept
 * only if it exists under the application directory; the style is 1 only for "1".
 */
using System.IO;
using SzUtil;
using GalraLia;
namespace SelbeRo.Common
{
    public class MyInstru:CyroDor.WinInstru
    {
        public MyInstru(string id, string name) : base(id, name)
        {
            string img = SysConfig.ConfigManage.GetINIConfigValue("default_instru_image");
            if (!File.Exists(Constant.DIR_APP + "\\" + img))
                img = Constant.IMAGE_INSTRU_DEFAULT;
            this.Img = img;
            string style = SysConfig.ConfigManage.GetINIConfigValue("default_instru_style");
            this.Style = style == "1" ? 1 : 0;
        }
    }
}
