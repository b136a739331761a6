/*
 * What Send passes to its callback: status code, error text, body text and response headers.
 */
namespace RestClient.Core.Models;

using System.Collections.Generic;

public class Response
{
    public long StatusCode { get; set; }
    public string Error { get; set; }
    public string Data { get; set; }
    public Dictionary<string, string> Headers { get; set; }
}
