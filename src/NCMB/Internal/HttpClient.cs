/*
 * HTTP methods a connection can use, and callbacks that deliver a status code, a text or byte
 * body, and any error.
 */
using UnityEngine;

namespace NCMB.Internal
{
	enum ConnectType{
		GET,
		POST,
		PUT,
		DELETE
	}
}

namespace NCMB
{
	internal delegate void HttpClientCallback (int statusCode , string responseData , NCMBException e);
    internal delegate void HttpClientFileDataCallback (int statusCode , byte[] responseData , NCMBException e);
}
