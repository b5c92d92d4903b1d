/*
 * Reads customization values, such as icons and logos, from the appSettings section of a .config
 * file under the application's base directory. Values are looked up by the enum member's name. The
 * two image methods turn the stored string back into bytes with ISO-8859-1 and build an Image or
 * an Icon from them. They return false instead of throwing when any step fails.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Configuration;

namespace BelsaTec.Regras
{
    public class Customizacao
    {
        public enum TipoElemento : short
        {
            Icone64Pixels = 9,
            /// <summary>
            /// Takes the value 10, one more than the member before it.
            /// </summary>
            Icone32Pixels,
            PdvLogoInicializacaoAplicativo = 13,
            LogoAplicativo = 15
        }

        public static string CarregarElementoCustomizacao(TipoElemento tipoElemento, string caminhoArquivo)
        {
            var baseDir = AppDomain.CurrentDomain.BaseDirectory;
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = string.Format(@"{0}\{1}", baseDir, caminhoArquivo);
            var appConfig = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);

            // The key is the member's name, not its number: TipoElemento.LogoAplicativo looks up
            // "LogoAplicativo". A missing key yields an empty string, which the image methods then
            // fail to decode, so they return false.
            if (appConfig.AppSettings.Settings[tipoElemento.ToString()] != null)
            {
                return appConfig.AppSettings.Settings[tipoElemento.ToString()].Value;
            }

            return string.Empty;
        }

        public static bool GerarImagemElementoCustomizacao(TipoElemento tipoElemento, string caminhoArquivo, out Image imagem)
        {
            imagem = null;
            try
            {
                string valor = CarregarElementoCustomizacao(tipoElemento, caminhoArquivo);
                // ISO-8859-1 maps each character 0–255 to exactly one byte. The stored string must
                // therefore hold one character per image byte.
                byte[] bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(valor);

                imagem = Image.FromStream(new MemoryStream(bytes, 0, bytes.Length));
                return true;
            }
            catch { }

            return false;
        }

        public static bool GerarImagemElementoCustomizacao(TipoElemento tipoElemento, string caminhoArquivo, out Icon icone)
        {
            icone = null;
            try
            {
                string valor = CarregarElementoCustomizacao(tipoElemento, caminhoArquivo);
                byte[] bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(valor);

                // An image that is not a Bitmap fails this cast, and the method returns false
                // through the catch.
                var img = (Bitmap)Image.FromStream(new MemoryStream(bytes, 0, bytes.Length));

                icone = Icon.FromHandle(img.GetHicon());

                return true;
            }
            catch { }

            return false;
        }
    }
}
