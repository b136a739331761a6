// Stand-in for the Tambola game server on 127.0.0.1 (System.Net.HttpListener): it deals tickets by
// the Tambola rules, calls the numbers 1-90 in a shuffled order (one number a poll, each poll being
// one call-out of CallSeconds), and checks claims against the ticket and the numbers called.
// Routes under its Url: GET tickets, GET called_numbers?ticket_id=N, POST validate_claim.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class TambolaServer
{
    public static readonly string[] Modes = { "early_five", "top_line", "middle_line", "bottom_line", "full_house_1", "full_house_2" };
    public static TambolaServer Current;
    static TambolaServer() { Engine.Resetting += () => { Current?.Stop(); Current = null; }; }

    public readonly string Url;
    /// <summary>Each request as "METHOD path body", with its x-api-key header.</summary>
    public readonly List<string> Requests = new List<string>();
    public int CallSeconds, TournamentSeconds;
    public readonly List<int> Called = new List<int>();
    readonly HttpListener listener = new HttpListener();
    readonly System.Random random;
    readonly Dictionary<int, int[][]> tickets = new Dictionary<int, int[][]>();
    readonly Dictionary<string, int> remaining = new Dictionary<string, int>();
    readonly HashSet<string> won = new HashSet<string>();
    List<int> order = new List<int>();
    string announcement = "";

    TambolaServer(int seed, int callSeconds, int tournamentSeconds)
    {
        random = new System.Random(seed);
        CallSeconds = callSeconds; TournamentSeconds = tournamentSeconds;
        var port = new TcpListener(IPAddress.Loopback, 0);
        port.Start(); Url = $"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}/"; port.Stop();
        listener.Prefixes.Add(Url);
        listener.Start();
        Task.Run(Serve);
    }

    public static TambolaServer Start(int seed = 1, int callSeconds = 3, int tournamentSeconds = 300) =>
        Current = new TambolaServer(seed, callSeconds, tournamentSeconds);

    public void Stop() { if (listener.IsListening) listener.Stop(); }

    public int[][] Ticket(int id) { lock (this) return tickets[id]; }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext c;
            try { c = listener.GetContext(); } catch { return; }
            string body = new StreamReader(c.Request.InputStream).ReadToEnd(), reply;
            lock (this)
            {
                Requests.Add(c.Request.HttpMethod + " " + c.Request.Url.PathAndQuery + " " + body + " key=" + c.Request.Headers["x-api-key"]);
                string path = c.Request.Url.AbsolutePath.TrimStart('/');
                try
                {
                    reply = path == "tickets" ? Deal()
                        : path == "called_numbers" && order.Count > 0 ? CallNext(int.Parse(c.Request.QueryString["ticket_id"] ?? "0"))
                        : path == "validate_claim" && order.Count > 0 ? Validate(JObject.Parse(body))
                        : null;
                }
                catch (Exception) { reply = null; }
            }
            c.Response.StatusCode = reply == null ? 404 : 200;
            using (var w = new StreamWriter(c.Response.OutputStream)) w.Write(reply ?? "{\"status\":404,\"success\":false,\"message\":\"not found\"}");
        }
    }

    bool Over => Called.Count == 90 || TimeLeft <= 0 || remaining.Count > 0 && remaining.Values.All(n => n == 0);
    int TimeLeft => TournamentSeconds - Called.Count * CallSeconds;

    /// <summary>A ticket: 3 rows of 9 columns, 5 numbers a row, every column used, column c holding
    /// c*10..c*10+9 (1-9 in the first, 80-90 in the last), sorted down each column; 0 is a blank.
    /// A deal after a game over starts a new game.</summary>
    string Deal()
    {
        if (order.Count == 0 || Over)
        {
            order = Enumerable.Range(1, 90).OrderBy(_ => random.Next()).ToList();
            Called.Clear(); won.Clear(); announcement = "";
            foreach (string m in Modes) remaining[m] = 1;
        }
        bool[,] used;
        do
        {
            used = new bool[3, 9];
            for (int r = 0; r < 3; r++)
                foreach (int col in Enumerable.Range(0, 9).OrderBy(_ => random.Next()).Take(5)) used[r, col] = true;
        } while (Enumerable.Range(0, 9).Any(col => !used[0, col] && !used[1, col] && !used[2, col]));
        int[][] ticket = { new int[9], new int[9], new int[9] };
        for (int col = 0; col < 9; col++)
        {
            int low = col == 0 ? 1 : col * 10, high = col == 8 ? 90 : col * 10 + 9;
            int[] rows = Enumerable.Range(0, 3).Where(r => used[r, col]).ToArray();
            int[] picks = Enumerable.Range(low, high - low + 1).OrderBy(_ => random.Next()).Take(rows.Length).OrderBy(n => n).ToArray();
            for (int i = 0; i < rows.Length; i++) ticket[rows[i]][col] = picks[i];
        }
        int id = tickets.Count + 1;
        tickets[id] = ticket;
        return JsonConvert.SerializeObject(new { status = 200, success = true, message = "ticket", data = new[] { new { ticket_id = id, ticket_data = ticket, status = "active" } } });
    }

    string CallNext(int ticketId)
    {
        if (!Over) Called.Add(order[Called.Count]);
        if (Over && announcement == "")
            announcement = TimeLeft <= 0 ? "Time is up" : Called.Count == 90 ? "All numbers called" : "All prizes claimed";
        return JsonConvert.SerializeObject(new
        {
            status = 200, success = true, message = "called", player_name = "Player " + ticketId,
            data = new
            {
                existing_token_count = Called.Count, token_count_to_generate = 90 - Called.Count, is_game_over = Over, multiple_claims = false,
                announcement, current_callout_number = Called.LastOrDefault(), list_of_called_numbers = Called,
                validated_claims = Claims(ticketId), tournament_remaining_time = Math.Max(0, TimeLeft), next_callout_time = CallSeconds
            }
        });
    }

    /// <summary>Each mode once a game (the second full house after the first), and once a ticket.</summary>
    object Claims(int ticketId) => Modes.Select(m => new { play_mode = m, is_claimable = Claimable(ticketId, m), remaining_count = remaining[m] }).ToList();

    bool Claimable(int ticketId, string m) => remaining[m] > 0 && !won.Contains(ticketId + m) && (m != "full_house_2" || remaining["full_house_1"] == 0);

    /// <summary>Early five: five of the claimed numbers are on the ticket and called. A line: every
    /// number of that row called. A full house: all fifteen called.</summary>
    string Validate(JObject claim)
    {
        int id = (int)claim["ticket_id"];
        string mode = (string)claim["play_mode"];
        bool valid = tickets.TryGetValue(id, out int[][] t) && Modes.Contains(mode) && Claimable(id, mode);
        if (valid)
        {
            var all = t.SelectMany(r => r).Where(n => n > 0);
            valid = mode == "early_five" ? claim["numbers"].Select(n => (int)n).Distinct().Count(n => all.Contains(n) && Called.Contains(n)) >= 5
                : (mode.EndsWith("line") ? t[Array.IndexOf(Modes, mode) - 1].Where(n => n > 0) : all).All(Called.Contains);
        }
        if (valid) { remaining[mode]--; won.Add(id + mode); }
        return JsonConvert.SerializeObject(new
        {
            status = 200, success = true, message = valid ? "Valid claim: " + mode : "Invalid claim: " + mode,
            data = new { is_valid_claim = valid, current_callout_number = Called.LastOrDefault(), list_of_called_numbers = Called, validated_claims = Claims(id) }
        });
    }
}
