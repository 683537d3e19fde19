/*
 * Sends one HTTP request to an absolute URL and reads the whole response body into a byte array,
 * through a lazily created shared instance. The request uses no proxy and no default credentials,
 * and the timeout is given in seconds. Any failure, whether a bad URL, a network error or an HTTP
 * error status, returns null instead of throwing.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 网络相关的操作
    /// </summary>
    public class RenvetoHttpLogic
    {
        private static RenvetoHttpLogic m_Current;
        public static RenvetoHttpLogic Current
        {
            get
            {
                // Created on first access; later reads return that same instance.
                if (m_Current == null)
                {
                    m_Current = new RenvetoHttpLogic();
                }

                return m_Current;
            }
        }

        /// <summary>
        /// 该方法主要用于当服务器端响应的数据为能流时，就是大数据时，这种方式比较快
        /// url为绝对地址
        /// </summary>
        /// <param name="requestFullUrl"></param>
        /// <param name="contentType"></param>
        /// <param name="requestMethod"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public byte[] RequestThridPartyHttps(string requestFullUrl, string contentType = "text/html", string requestMethod = "GET", int timeout = 5)
        {
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)System.Net.WebRequest.Create(new Uri(requestFullUrl));
                httpWebRequest.Method = requestMethod;
                // The timeout is given in seconds, so the default 5 becomes 5000 ms; checked
                // arithmetic throws on overflow, and the general catch turns that into null.
                httpWebRequest.Timeout = checked(timeout * 1000);
                httpWebRequest.Proxy = null;
                httpWebRequest.UseDefaultCredentials = false;
                httpWebRequest.ContentType = contentType;

                HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();
                using (Stream stream = response.GetResponseStream())
                {
                    if (stream == null)
                    {
                        return null;
                    }

                    MemoryStream ms = new MemoryStream();

                    byte[] dataBuffer = new byte[1024];
                    // Starting at int.MaxValue makes the loop run at least once; Read returns 0 at
                    // end of stream, which writes zero bytes and ends the loop.
                    int count = int.MaxValue;

                    while (stream.CanRead && 0 < count)
                    {
                        count = stream.Read(dataBuffer, 0, dataBuffer.Length);

                        ms.Write(dataBuffer, 0, count);
                    }

                    return ms.ToArray();
                }
            }
            catch (WebException ex)
            {
                // HTTP error statuses raise WebException with a response attached; closing it
                // frees the connection before returning null.
                ex.Response?.Close();
                return null;
            }
            catch
            {
                return null;
            }
        }
    }
}
