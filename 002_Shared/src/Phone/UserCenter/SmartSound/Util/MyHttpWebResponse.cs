/*
 * Sends HTTP requests with HttpWebRequest and turns every outcome into a string. The GET path
 * awaits its response, while POST, PUT and DELETE share one synchronous sender that writes the
 * encoded body before waiting for a reply. Both paths take the response out of a WebException, so
 * a failure status still reaches ReadResponse, which decodes the body and disposes the response.
 * Any other exception ends in an empty string, so an empty result stands both for no response and
 * for an empty body.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Shared.Phone.UserCenter.SmartSound.Util
{
    /// <summary>
    /// The requests to the speaker service (zigbeespeakerservice): GET reads, and POST, PUT and
    /// DELETE send a JSON body. Each returns the body text, an error body included, or an empty
    /// string when no response arrives.
    /// </summary>
    public class MyHttpWebResponse
    {
        /// <summary>
        /// 音箱服务的地址(Auth,BatchEdit的读取与保存)
        /// </summary>
        public static string SpeakerServiceAddress { get; set; } = "https://api.speakerhub.example";
        /// <summary>
        /// 音箱服务的地址(选择房间后的整体上传)
        /// </summary>
        public static string SpeakerServicePortalAddress { get; set; } = "https://portal.example";
        /// <summary>
        /// 音箱服务的地址(单个房间的控制内容的修改)
        /// </summary>
        public static string SpeakerServiceDeveloperAddress { get; set; } = "https://developer.example";

        /// <summary>
        /// GET请求
        /// </summary>
        /// <param name="url">完整的地址(参数在地址里)</param>
        /// <returns></returns>
        public static async Task<string> GetWebRequest(string url)
        {
            // The outer catch turns any exception outside the WebException handler into an empty
            // string, such as a malformed url in WebRequest.Create or a failure while reading the
            // stream.
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                HttpWebResponse response;
                try
                {
                    // A 4xx or 5xx status makes GetResponseAsync throw a WebException instead of
                    // returning, which is why the inner catch exists.
                    response = (HttpWebResponse)await request.GetResponseAsync();
                }
                catch (WebException ex)
                {
                    //错误状态也读取它的内容
                    response = ex.Response as HttpWebResponse;
                }
                // GET always decodes as UTF-8, while the senders decode with the caller's
                // encoding.
                return ReadResponse(response, Encoding.UTF8);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// POST请求(Json数据)
        /// </summary>
        public static string PostWebRequest(string url, string data, Encoding encoding)
        {
            return SendWebRequest("POST", url, data, encoding);
        }

        /// <summary>
        /// PUT请求(Json数据)
        /// </summary>
        public static string PutWebRequest(string url, string data, Encoding encoding)
        {
            return SendWebRequest("PUT", url, data, encoding);
        }

        /// <summary>
        /// DELETE请求(Json数据)
        /// </summary>
        public static string DeleteWebRequest(string url, string data, Encoding encoding)
        {
            return SendWebRequest("DELETE", url, data, encoding);
        }

        /// <summary>
        /// 发送带Json数据的请求(同步)
        /// </summary>
        private static string SendWebRequest(string method, string url, string data, Encoding encoding)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                request.ContentType = "application/json";
                // ContentLength must count bytes, not characters: two Chinese characters are six
                // bytes in UTF-8 but four in Encoding.Unicode. A null data makes GetBytes throw,
                // which ends in the outer catch.
                byte[] byteData = encoding.GetBytes(data);
                request.ContentLength = byteData.Length;
                // The body is written and its stream closed before GetResponse is called.
                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(byteData, 0, byteData.Length);
                }
                HttpWebResponse response;
                try
                {
                    // Blocks the calling thread until the reply arrives or the request fails.
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException ex)
                {
                    //错误状态也读取它的内容
                    response = ex.Response as HttpWebResponse;
                }
                return ReadResponse(response, encoding);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 读取回复的内容,没有回复时为空字符串
        /// </summary>
        private static string ReadResponse(HttpWebResponse response, Encoding encoding)
        {
            // ex.Response is null when nothing came back, such as on a timeout or an unreachable
            // host. The as-cast is also null for a response that is not HTTP.
            if (response == null)
            {
                return string.Empty;
            }
            // The response is disposed here, including one taken out of an exception.
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), encoding))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
