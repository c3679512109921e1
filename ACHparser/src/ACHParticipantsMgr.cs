using System;
using System.Net;
using System.IO;

namespace ACHparser
{
    /// <summary>
    /// Downloads the participant directory as text; callers get an empty string when anything
    /// fails, since every exception is swallowed.
    /// </summary>
    class ACHParticipantsMgr
    {
        [WebPermission(System.Security.Permissions.SecurityAction.Demand)]
        public static string downloadACHDirectoryFormWeb(String URL)
        {
            // Stays empty if the request or read throws, so an empty result means failure or an
            // empty body.
            String directoryText = "";

            try
            {
                // Open a URL for reading.
                WebRequest req = WebRequest.Create(URL);
          // Specify the credentials to use for authentication.
                req.Credentials = CredentialCache.DefaultCredentials;
                // The using closes the response, and its stream with it, when the read throws too.
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                {
                    Stream respStrm = resp.GetResponseStream();
                    StreamReader reader = new StreamReader(respStrm);
                    directoryText = reader.ReadToEnd();
                    reader.Close();
                    respStrm.Close();
                    resp.Close();
                }
                
            }
            catch (Exception)
            {
                
            }

            return directoryText;
        }
    }
}
