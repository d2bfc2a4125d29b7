/*
 * Encodes the PostItems dictionary as name=value pairs and sends them to Url, either in the query
 * string of a GET or as the form body of a POST, then reads the whole response as text. Set Url
 * and the items before calling Post.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Cymevio.Common.Web
{
    /// <summary>
    /// Sends its items as an HTML form to its URL and gives back the answer.
    /// </summary>
    public class HttpPostSubmitter
    {
        public enum PostTypeEnum
        {
            Get,
            Post
        }

        public HttpPostSubmitter()
        {
            Url = "";
            PostItems = new Dictionary<string, string>();
            Type = PostTypeEnum.Post;
        }

        public string Url { get; set; }
        public Dictionary<string, string> PostItems { get; private set; }
        public PostTypeEnum Type { get; set; }

        public string Post()
        {
            StringBuilder form = new StringBuilder();
            foreach (KeyValuePair<string, string> item in PostItems)
            {
                if (form.Length > 0)
                    form.Append('&');
                // Both sides are percent-encoded and a null value is sent empty: a = "x y" and b =
                // null give a=x%20y&b=.
                form.Append(Uri.EscapeDataString(item.Key)).Append('=').Append(Uri.EscapeDataString(item.Value ?? ""));
            }

            HttpWebRequest request;
            if (Type == PostTypeEnum.Get)
            {
                // The pairs join an existing query with & or start one with ?; with no items the
                // URL is used unchanged.
                request = (HttpWebRequest)WebRequest.Create(form.Length > 0 ? Url + (Url.Contains("?") ? "&" : "?") + form : Url);
                request.Method = "GET";
            }
            else
            {
                byte[] body = Encoding.UTF8.GetBytes(form.ToString());
                request = (HttpWebRequest)WebRequest.Create(Url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
            }
            // A failing status makes GetResponse throw a WebException, which is not caught here.
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }
    }
}
