/*
 * GetExternalIP returns an empty string without making any lookup. The private GetHtmlPageSource
 * fetches a URL with WebRequest and reads the whole response body as text.
 */
namespace DortaRex.GalsaNex.Core
{
    public class ExternalIP
    {
        public static string GetExternalIP()
        {
            // There is no external IP to return
            return "";
        }

    

        string GetHtmlPageSource(string URL)
        {
            System.IO.Stream strm = null;
            System.IO.StreamReader read = null;

            string html;

            try{

                System.Net.WebRequest req = System.Net.WebRequest.Create(URL);
                strm = req.GetResponse().GetResponseStream();
                read = new System.IO.StreamReader(strm);
                html = read.ReadToEnd();
                return html;

            }catch {
                return "";
            }finally{
                if (read != null)
                    read.Close();
                if (strm != null)
                    strm.Close();
            }
        }


    }
}
