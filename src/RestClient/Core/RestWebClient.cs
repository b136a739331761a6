/*
 * Sends HTTP requests through UnityWebRequest in two ways. The coroutine methods run Send, which
 * adds any given headers, waits for the answer in a yield and passes a Response to the callback;
 * they only act when run as coroutines, since an iterator body does nothing until it is
 * enumerated. NewHttpPost and NewHttpGet go through SendNow instead, which sets access token, app
 * version and API key headers and returns the body text directly. Both paths dispose the request
 * once done, and POST and PUT bodies go out as UTF-8 JSON through WithBody.
 */
namespace RestClient.Core;

using RestClient.Core.Models;
using RestClient.Core.Singletons;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class RestWebClient : Singleton<RestWebClient>
{
    private const string defaultContentType = "application/json";
    public Text ScoreSubmissionBody;
    [Obsolete]
    public IEnumerator HttpGet(string url, Action<Response> callback) => Send(UnityWebRequest.Get(url), callback, null);
    [Obsolete]
    public IEnumerator HttpDelete(string url, Action<Response> callback) => Send(UnityWebRequest.Delete(url), callback, null);
    [Obsolete]
    public IEnumerator HttpPost(string url, string body, Action<Response> callback, [Optional] IEnumerable<RequestHeader> headers) => Send(WithBody(url, "POST", body), callback, headers);
    public string NewHttpPost(string url, string body, string AccessToken = "", string appVersion = "4.2.15", string x_api_key = "") =>
        SendNow(WithBody(url, "POST", body), AccessToken, appVersion, x_api_key);
    public string NewHttpGet(string url, string AccessToken = "", string appVersion = "4.2.15", string x_api_key = "", string player_id = "")
    {
        UnityWebRequest request = UnityWebRequest.Get(url);
        request.SetRequestHeader("player_id", player_id);
        return SendNow(request, AccessToken, appVersion, x_api_key);
    }
    [Obsolete]
    public IEnumerator HttpPut(string url, string body, Action<Response> callback, [Optional] IEnumerable<RequestHeader> headers) => Send(WithBody(url, "PUT", body), callback, headers);
    [Obsolete]
    public IEnumerator HttpHead(string url, Action<Response> callback) => Send(UnityWebRequest.Head(url), callback, null);

    private static UnityWebRequest WithBody(string url, string method, string body)
    {
        // A null body becomes an empty upload, because Encoding.GetBytes throws on null.
        UnityWebRequest request = new UnityWebRequest(url, method, new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(body ?? "")));
        request.SetRequestHeader("Content-Type", defaultContentType);
        return request;
    }

    private static IEnumerator Send(UnityWebRequest request, Action<Response> callback, IEnumerable<RequestHeader> headers)
    {
        using (request)
        {
            // A null header list counts as no headers.
            foreach (RequestHeader header in headers ?? new RequestHeader[0])
                request.SetRequestHeader(header.Key, header.Value);
            yield return request.SendWebRequest();
            // Called once the request ends, whether or not it succeeded; Data is null when the
            // request has no download handler.
            callback(new Response { StatusCode = request.responseCode, Error = request.error, Data = request.downloadHandler?.text, Headers = request.GetResponseHeaders() });
        }
    }

    // Blocks until the answer has come and returns its body.
    private static string SendNow(UnityWebRequest request, string accessToken, string appVersion, string apiKey)
    {
        using (request)
        {
            request.SetRequestHeader("AccessToken", accessToken);
            request.SetRequestHeader("appVersion", appVersion);
            request.SetRequestHeader("x-api-key", apiKey);
            // The returned operation is not yielded on; the loop below polls isDone instead, and
            // the body is read only after it.
            request.SendWebRequest();
            while (!request.isDone) { }
            return request.downloadHandler.text;
        }
    }
}
