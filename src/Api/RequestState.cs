/*
 * Carries an HttpWebRequest through asynchronous callbacks as their state object, together with an
 * optional body buffer and the number of bytes to write from it.
 */
using System.Net;

namespace Api
{
    public class RequestState
    {
        public HttpWebRequest request;
        public byte[] mBuffer;
        public int mLen;

        public RequestState() { }
        public RequestState(HttpWebRequest _request) 
        { 
            request = _request; 
        }

        public RequestState(HttpWebRequest _request, byte[] buffer, int len) 
        { 
            request = _request; 
            mBuffer = buffer;
            mLen = len;
        }        
    }
}
