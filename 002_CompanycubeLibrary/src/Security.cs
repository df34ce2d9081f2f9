using SecurityHelper;

namespace Company.cube.Library
{
    /// <summary>
    /// 序列号加密（服务的 CredentialSoapHeader.Password）
    /// </summary>
    public class Security
    {
        /// <summary>The text encrypted with SecurityClass, as Base64.</summary>
        public static string EnCrypto(string text)
        {
            return SecurityClass.EncryptString(text);
        }
    }
}
