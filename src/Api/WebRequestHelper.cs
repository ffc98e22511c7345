/*
 * Sends GET and POST calls built by WebRequestBuilder and reports each outcome to an
 * IWebRequestHelperEventSink. Every request first receives the shared cookie container and
 * keep-alive through __InjectOption, so cookies set by one response go out with later requests
 * from the same helper. Synchronous calls run __ReadResponse on the caller's thread. Async POSTs
 * chain BeginGetRequestStream into __OnAsyncWriteStream, which writes the stored body and then
 * waits for the response, while async GETs go straight to __OnAsyncReadResponse. Inside
 * __ReadResponse and both callbacks, a response goes to OnResponse, a WebException to
 * OnWebException and any other exception to OnException; exceptions raised while building or
 * starting a request reach the caller.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using JsonFx.Json;

namespace Api
{    
    public class WebRequestHelper
    {
        private const int __DEFAULT_TIMEOUT_PLUS_WAIT = 5000;

        /// <summary>
        /// Receives every result and can be swapped with SetEventSink; a null sink silently drops
        /// both results and errors.
        /// </summary>
        private IWebRequestHelperEventSink    m_eventSink;
        
        /// <summary>        
        /// cookie container
        /// </summary>
        private CookieContainer               m_cookies = new CookieContainer();

        public WebRequestHelper(IWebRequestHelperEventSink eventSink)
        {            
            m_eventSink = eventSink;
        }       
        
        /// <summary>
        /// Callbacks read m_eventSink when they report, not when the request started, so a change
        /// here also affects requests still in flight.
        /// </summary>
        public void SetEventSink(IWebRequestHelperEventSink eventSink)
        {            
            m_eventSink = eventSink;
        }                        

        /// <summary>
        /// POST
        /// </summary>
        /// <param name="url"></param>
        /// <param name="requestString"></param>
        public void Post(string url, string requestString)
        {
            // These Post overloads return nothing, so the response reaches callers only through
            // the sink's OnResponse.
            HttpWebRequest request = WebRequestBuilder.PostRequest(url, requestString);
            __InjectOption(request);
            __ReadResponse(request);
        }

        public void Post(string url, Dictionary<string, string> dictionary) 
        {
            HttpWebRequest request = WebRequestBuilder.PostRequest(url, dictionary);
            __InjectOption(request);
            __ReadResponse(request);
        }        

        public void Post(string url, byte[] buffer, int offset, int size) 
        {
            HttpWebRequest request = WebRequestBuilder.PostRequest(url, buffer, offset, size);
            __InjectOption(request);
            __ReadResponse(request);
        }

        /// <summary>
        /// POSTASYNC
        /// </summary>
        /// <param name="url"></param>
        /// <param name="requestString"></param>
        public void PostAsync(string url, string requestString)
        {
            RequestState requestState = WebRequestBuilder.PostRequestState(url, requestString);
            __InjectOption(requestState.request);
            // BeginGetRequestStream returns at once, and the stored body is written later in
            // __OnAsyncWriteStream.
            requestState.request.BeginGetRequestStream(__OnAsyncWriteStream, requestState);
        }

        public void PostAsync(string url, Dictionary<string, string> dictionary) 
        {
            RequestState requestState = WebRequestBuilder.PostRequestState(url, dictionary);
            __InjectOption(requestState.request);
            requestState.request.BeginGetRequestStream(__OnAsyncWriteStream, requestState);
        }        

        public void PostAsync(string url, byte[] buffer, int offset, int size) 
        {
            RequestState requestState = WebRequestBuilder.PostRequestState(url, buffer, offset, size);
            __InjectOption(requestState.request);
            requestState.request.BeginGetRequestStream(__OnAsyncWriteStream, requestState);
        }

        /// <summary>
        /// GET
        /// </summary>
        /// <param name="url"></param>        
        public HttpWebResponse Get(string url)
        {            
            HttpWebRequest request = WebRequestBuilder.GetRequest(url);
            __InjectOption(request);
            // Returns the response, or null when an exception was reported to the sink instead.
            return this.__ReadResponse(request);
        }

        /// <summary>
        /// GET
        /// </summary>
        /// <param name="url"></param>
        /// <param name="dictionary"></param>                        
        public HttpWebResponse Get(string url, Dictionary<string, string> dictionary)
        {
            HttpWebRequest request = WebRequestBuilder.GetRequest(url, dictionary);
            __InjectOption(request);
            return this.__ReadResponse(request);
        }        

        /// <summary>
        /// GETASYNC
        /// </summary>
        /// <param name="url"></param>
        public void GetAsync(string url)
        {            
            RequestState requestState = WebRequestBuilder.GetRequestState(url);
            __InjectOption(requestState.request);
            // A GET has no body, so the chain skips the stream step and ends in
            // __OnAsyncReadResponse.
            requestState.request.BeginGetResponse(__OnAsyncReadResponse, requestState);            
        }

        /// <summary>
        /// GETASYNC
        /// </summary>
        /// <param name="url"></param>
        /// <param name="dictionary"></param>        
        public void GetAsync(string url, Dictionary<string, string> dictionary)
        {
            RequestState requestState = WebRequestBuilder.GetRequestState(url, dictionary);
            __InjectOption(requestState.request);
            requestState.request.BeginGetResponse(__OnAsyncReadResponse, requestState);
        }
        #region private
        /// <summary>
        /// INJECT OPTION
        /// </summary>
        /// <param name="request"></param>
        private void __InjectOption(HttpWebRequest request)
        {
            // One CookieContainer per helper instance is shared by every request it sends.
            request.CookieContainer = m_cookies;
            request.KeepAlive = true;
        }

        private void __HttpContinueDelegate(int statusCode, System.Net.WebHeaderCollection responseHeaders) 
        {
            // Logs the status code only.
            Util.Log("__HttpContinueDelegate : " + statusCode);
        }

        /// <summary>                
        /// READ RESPONSE
        /// </summary>
        /// <param name="request"></param>        
        private HttpWebResponse __ReadResponse(HttpWebRequest request) 
        {                                                
            try 
            {
                // Blocks until the response arrives; an error status surfaces as a WebException,
                // which goes to OnWebException with the request that failed.
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;

                if (m_eventSink != null) 
                {
                    m_eventSink.OnResponse(response);
                }
                // The response is handed to the sink and also returned, and this method does not
                // close it.
                return response;
            }
            catch (WebException ex) 
            {
                if (m_eventSink != null) 
                {
                    m_eventSink.OnWebException(request, ex);
                }
            }
            catch (Exception ex) 
            {
                if (m_eventSink != null) 
                {
                    m_eventSink.OnException(ex);
                }
            }
            return null;
        }

        /// <summary>
        /// request 종료 이벤트
        /// </summary>
        /// <param name="result"></param>
        private void __OnAsyncWriteStream(IAsyncResult result)
        {
            RequestState requestState = (RequestState)result.AsyncState;

            try
            {
                // EndGetRequestStream rethrows any failure from opening the stream, which the
                // catch blocks below report.
                Stream stream = requestState.request.EndGetRequestStream(result);
                if (requestState.mBuffer != null)
                {
                    // Writes mLen bytes from the start of mBuffer, the body the builder stored; a
                    // null buffer sends an empty body.
                    stream.Write(requestState.mBuffer, 0, requestState.mLen);
                }

                // Closing the stream ends the body, and this must happen before the response is
                // requested.
                stream.Dispose();

                // No callback is passed; instead this thread blocks on the wait handle below.
                var getResponsetResult = requestState.request.BeginGetResponse(null, requestState);                

                // Waits up to 20,000 ms. On timeout, a WebException with status Timeout is thrown
                // so it reaches OnWebException like any network failure.
                var isFinish = getResponsetResult.AsyncWaitHandle.WaitOne(20000,true);
                if(isFinish == false)
                {                    
                    throw new WebException("Connect Fail", WebExceptionStatus.Timeout);
                }

                // EndGetResponse collects the response once the wait handle is signalled.
                HttpWebResponse webResponse = requestState.request.EndGetResponse(getResponsetResult) as HttpWebResponse;

                if (m_eventSink != null)
                {                    
                    m_eventSink.OnResponse(webResponse);
                }
            }
            catch (WebException ex)
            {                
                if (m_eventSink != null)
                {
                    m_eventSink.OnWebException(requestState.request, ex);
                }
            }
            catch (Exception ex)
            {
                if (m_eventSink != null)
                {
                    m_eventSink.OnException(ex);
                }
            }
        }

        private void __OnAsyncReadResponse(IAsyncResult result)
        {
            // AsyncState is the RequestState that GetAsync passed to BeginGetResponse.
            RequestState requestState = (RequestState)result.AsyncState;
            try
            {
                // EndGetResponse rethrows failures from the request here, including error
                // statuses, so the catch blocks below report them.
                HttpWebResponse webResponse = requestState.request.EndGetResponse(result) as HttpWebResponse;
                if (m_eventSink != null)
                {
                    m_eventSink.OnResponse(webResponse);
                }
            }
            catch (WebException ex)
            {
                if (m_eventSink != null)
                {
                    m_eventSink.OnWebException(requestState.request, ex);
                }
            }
            catch (Exception ex)
            {
                if (m_eventSink != null)
                {
                    m_eventSink.OnException(ex);
                }
            }
        }
        #endregion
    }

    
}
