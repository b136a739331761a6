namespace RestClient.Core;

using RestClient.Core.Models;
using RestClient.Core.Singletons;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// Shared client that sends JSON requests to the backend.
/// </summary>
public class RestWebClient : Singleton<RestWebClient>
{
    private const string defaultContentType = "application/json";
    public Text ScoreSubmissionBody;
    /// <summary>
    /// The coroutine methods below are marked Obsolete in favour of the New* string-returning
    /// calls.
    /// </summary>
    [Obsolete]
    public IEnumerator HttpGet(string url, Action<Response> callback) => null;
    [Obsolete]
    public IEnumerator HttpDelete(string url, Action<Response> callback) => null;
    [Obsolete]
    public IEnumerator HttpPost(string url, string body, Action<Response> callback, [Optional] IEnumerable<RequestHeader> headers) => null;
    /// <summary>
    /// Sends the access token, app version and API key with the request; empty defaults are passed
    /// as they are.
    /// </summary>
    public string NewHttpPost(string url, string body, string AccessToken = "", string appVersion = "4.2.15", string x_api_key = "") => null;
    public string NewHttpGet(string url, string AccessToken = "", string appVersion = "4.2.15", string x_api_key = "", string player_id = "") => null;
    [Obsolete]
    public IEnumerator HttpPut(string url, string body, Action<Response> callback, [Optional] IEnumerable<RequestHeader> headers) => null;
    [Obsolete]
    public IEnumerator HttpHead(string url, Action<Response> callback) => null;
}
