/*
 * Makes a WebClient whose HTTP requests do not keep connections alive and time out after a
 * configurable period. Each request the base class creates has its headers copied onto a fresh
 * HttpWebRequest. Restricted headers are set through their typed properties, and headers the
 * request manages itself are dropped.
 */
using System;
using System.Net;

namespace CyraRa.Utility
{
	public class WebClientNoKeepAlive : WebClient
	{
		private int timeouts = 30 * 1000; // 30 seconds

		protected override WebRequest GetWebRequest (Uri address)
		{
			WebRequest rtn = base.GetWebRequest(address);
			WebHeaderCollection headers = rtn.Headers;
			HttpWebRequest webRequest;

			if (!(rtn is HttpWebRequest))
				return rtn;
			else
			{
				// A second request is built so headers can be reapplied. HttpWebRequest rejects
				// restricted headers written through Headers, so those go through properties.
				// Convert.ToDateTime throws on an unparsable If-Modified-Since.
				webRequest = (HttpWebRequest) base.GetWebRequest(address);
				foreach (string key in headers)
				{
					if (key.ToUpper().Equals("ACCEPT"))
						webRequest.Accept = headers[key];
					else if (key.ToUpper().Equals("CONTENT-TYPE"))
						webRequest.ContentType = headers[key];
					else if (key.ToUpper().Equals("EXPECT"))
						webRequest.Expect = headers[key];
					else if (key.ToUpper().Equals("IF-MODIFIED-SINCE"))
						webRequest.IfModifiedSince = Convert.ToDateTime(headers[key]);
					else if (key.ToUpper().Equals("REFERER"))
						webRequest.Referer = headers[key];
					else if (key.ToUpper().Equals("TRANSFER-ENCODING"))
						webRequest.TransferEncoding = headers[key];
					else if (key.ToUpper().Equals("USER-AGENT"))
						webRequest.UserAgent = headers[key];
					else if (key.ToUpper().Equals("CONNECTION") || // Ref: 20050209 0058
							 key.ToUpper().Equals("KEEP-ALIVE") ||
							 key.ToUpper().Equals("HOST") ||
							  key.ToUpper().Equals("CONTENT-LENGTH")) // Cannot set these with msdn 2000
					{}
					else
						webRequest.Headers[key] = headers[key];
				}

				// These settings run after the header copy, so no copied header can override them.
				webRequest.KeepAlive = false;
				webRequest.Timeout = timeouts;
				webRequest.AllowWriteStreamBuffering = true;
				webRequest.AllowAutoRedirect = true;
				rtn = webRequest;
			}

			return rtn;
		}

		public void IncreaseTimeout(int incrementalSize)
		{
			// The change affects only requests created later. For example, 30000 plus 15000 gives
			// a 45000 ms timeout, and a negative value shortens it.
			timeouts += incrementalSize;
		}
	}
}
