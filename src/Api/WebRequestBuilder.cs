/*
 * Builds HttpWebRequest objects for GET and POST calls, and RequestState objects for their
 * asynchronous counterparts. Dictionary parameters go through __CreateRequestString and become
 * either a query string appended after '?' or an ASCII POST body. The synchronous POST builders
 * open the request stream and write the body before returning, so the returned request only awaits
 * a response. The RequestState builders instead keep the body bytes in the state for a later write
 * once the caller opens the stream.
 */
using System.IO;
using System.Text;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using JsonFx.Json;
using System.Runtime.Serialization.Formatters.Binary;

namespace Api
{    
    public class WebRequestBuilder
    {
        /// <summary>
        /// Content types chosen per builder: text for strings and dictionaries, octet-stream for
        /// raw bytes, and form-urlencoded only when PostRequest is called with isBinary true.
        /// </summary>
        private const string mapplication_octet_stream = "application/octet-stream";
        private const string mapplication_text = "application/text";
        private const string mapplication_json_utf8 = "application/json; charset=utf-8";
        private const string mapplication_x_www_form_urlencoded = "application/x-www-form-urlencoded";

        private static string __CreateRequestString(Dictionary<string, string> dictionary)
        {            
            return dictionary.Join("&", "=");
        }

        private static void __WritePostData(HttpWebRequest request, string requestString)
        {
            // Encoding.ASCII turns any character outside ASCII into '?', so callers must pass
            // already-encoded text for non-ASCII values.
            byte[] formBytes = Encoding.ASCII.GetBytes(requestString);
            __WritePostData(request, formBytes, 0, formBytes.Length);
        }

        private static void __WritePostData(HttpWebRequest request, byte[] buffer, int offset, int size)
        {
            // GetRequestStream opens the connection, and HttpWebRequest rejects header and
            // property changes after that point, so Method and ContentType are set before this
            // call.
            Stream requestStream = request.GetRequestStream();
            requestStream.Write(buffer, offset, size);
            requestStream.Close();
        }

        public static HttpWebRequest BuildRequest(string url)
        {
            // The as cast yields null for a URL scheme whose request is not an HttpWebRequest.
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            return request;
        }


        /// <summary>
        /// Returns the HttpWebRequest for the specified URL
        /// </summary>
        /// <param name="url">The URL</param>
        /// <returns>HttpWebRequest object</returns>
        public static HttpWebRequest GetRequest(string url)
        {
            HttpWebRequest request = BuildRequest(url);            
            request.Method = "GET";            
            request.ContentType = mapplication_text;
            return request;
        }

        /// <summary>        
        /// GET PATH + 파라미터..
        /// </summary>
        /// <param name="url"></param>
        /// <param name="dictionary"></param>        
        public static HttpWebRequest GetRequest(string url, Dictionary<string, string> dictionary)
        {            
            string requestString = __CreateRequestString(dictionary);
            // The parameter string is appended after '?', and the request is then built like a
            // plain GET.
            string query = string.Format("{0}?{1}",url, requestString);            
            return GetRequest(query);
        }

        /// <summary>
        /// Returns the HttpWebRequest for the specified URL
        /// </summary>
        /// <param name="url">The URL</param>
        /// <param name="dictionary">Dictionary of parameters to be sent</param>
        /// <returns>HttpWebRequest object</returns>
        public static HttpWebRequest PostRequest(string url, Dictionary<string, string> dictionary, bool isBinary = false)
        {
            HttpWebRequest request = BuildRequest(url);
            
            request.Method = "POST";

            // isBinary false sends application/text and true sends
            // application/x-www-form-urlencoded; the body is the same ASCII parameter string
            // either way.
            if(isBinary == false)
            {
                request.ContentType = mapplication_text;
            }
            else
            {
                request.ContentType = mapplication_x_www_form_urlencoded;                                
            }
            

            string requestString = __CreateRequestString(dictionary);            

            __WritePostData(request, requestString);

            return request;
        }


        public static HttpWebRequest PostRequest(string url, string requestString)
        {
            HttpWebRequest request = BuildRequest(url);
            request.Method = "POST";
            request.ContentType = mapplication_text;

            __WritePostData(request, requestString);
            
            return request;
        }

        public static HttpWebRequest PostRequest(string url, byte[] buffer, int offset, int size)
        {
            HttpWebRequest request = BuildRequest(url);
            request.Method = "POST";
            request.ContentType = mapplication_octet_stream;
                        
            __WritePostData(request, buffer, offset, size);
            
            return request;
        }

        /// <summary>
        /// Returns the RequestState for the specified URL
        /// </summary>
        /// <param name="url">The URL</param>
        /// <returns>RequestState object</returns>
        public static RequestState GetRequestState(string url)
        {            
            // Reuses GetRequest, so the state carries a GET with ContentType application/text and
            // no body buffer.
            RequestState requestState = new RequestState(GetRequest(url));
            return requestState;
        }

        public static RequestState GetRequestState(string url, Dictionary<string, string> dictionary)
        {
            string requestString = __CreateRequestString(dictionary);
            string fullUrl = string.Format("{0}?{1}", url, requestString);
            // Built with BuildRequest directly, so Method is HttpWebRequest's default GET and
            // ContentType stays unset, unlike the one-argument overload.
            HttpWebRequest request = BuildRequest(fullUrl);

            RequestState requestState = new RequestState(request);
            return requestState;
        }

        /// <summary>
        /// Returns the RequestState for the specified URL
        /// </summary>
        /// <param name="url">The URL</param>
        /// <returns>RequestState object</returns>
        public static RequestState PostRequestState(string url, string requestString)
        {
            HttpWebRequest req = BuildRequest(url);
            req.Method = "POST";
            req.ContentType = mapplication_text;

            // The body is only encoded here; nothing is written until the helper's stream callback
            // uses mBuffer and mLen.
            byte[] formBytes = Encoding.ASCII.GetBytes(requestString);
            RequestState requestState = new RequestState(req, formBytes, formBytes.Length);

            return requestState;
        }

        public static RequestState PostRequestState(string url, Dictionary<string, string> dictionary)
        {
            HttpWebRequest req = BuildRequest(url);
            req.Method = "POST";
            req.ContentType = mapplication_text;

            string requestString = __CreateRequestString(dictionary);
            // Uses the same ASCII encoding as the synchronous dictionary POST and holds the bytes
            // for the later write.
            byte[] formBytes = Encoding.ASCII.GetBytes(requestString);
            RequestState requestState = new RequestState(req, formBytes, formBytes.Length);

            return requestState;
        }

        public static RequestState PostRequestState(string url, byte[] buffer, int offset, int size)
        {
            HttpWebRequest req = BuildRequest(url);
            req.Method = "POST";
            req.ContentType = mapplication_octet_stream;       
            
            // The size bytes starting at offset are copied into a new array, which is written once
            // the async request stream opens.
            byte[] body = new byte[size];
            // Array.Copy throws ArgumentException if offset plus size runs past the end of buffer.
            System.Array.Copy(buffer, offset, body, 0, size);
            RequestState requestState = new RequestState(req, body, size);

            return requestState;
        }
    }

    
}
