/*
 * Drives the site under test as one browser and reaches its database directly for setup and
 * checks. Site wraps an HttpClient whose handler shares one CookieContainer, so a sign-in
 * authenticates every later request on the same instance. Restart imitates reopening the browser
 * by expiring the cookies that have no expiry date. Db runs each SQL text through the mariadb
 * command-line client and returns the client's output.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

// One browser: keeps its cookies and follows redirects.
class Site : IDisposable
{
    readonly HttpClient client;
    readonly CookieContainer cookies = new CookieContainer();

    public Site()
    {
        // Redirects are followed automatically, so each response is the final page, and FinalUrl
        // recovers where it ended.
        var handler = new HttpClientHandler { CookieContainer = cookies, AllowAutoRedirect = true };
        // The SITE_URL environment variable overrides the default local address.
        var url = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/";
        client = new HttpClient(handler) { BaseAddress = new Uri(url), Timeout = TimeSpan.FromMinutes(2) };
    }

    public Task<HttpResponseMessage> Get(string url) => client.GetAsync(url);

    public async Task<string> GetText(string url) => await (await Get(url)).Content.ReadAsStringAsync();

    /// <summary>
    /// ToDictionary throws on a repeated key, so each field name may appear only once per post.
    /// </summary>
    public Task<HttpResponseMessage> Post(string url, params (string, string)[] fields) =>
        client.PostAsync(url, new FormUrlEncodedContent(fields.ToDictionary(f => f.Item1, f => f.Item2)));

    public Task<HttpResponseMessage> Post(string url, HttpContent content) => client.PostAsync(url, content);

    public async Task SignIn(string user, string password) =>
        (await Post("login.aspx", ("Username", user), ("Password", password))).Dispose();

    // Path of the page the response came from, after redirects.
    public static string FinalUrl(HttpResponseMessage response) => response.RequestMessage.RequestUri.AbsolutePath;

    // Closed and opened again: the cookies without an expiry are gone.
    public void Restart()
    {
        // A cookie without an expiry has Expires equal to DateTime.MinValue; marking it Expired
        // removes it from later requests, while persistent cookies are kept.
        foreach (Cookie cookie in cookies.GetAllCookies())
            if (cookie.Expires == DateTime.MinValue) cookie.Expired = true;
    }

    public void Dispose() => client.Dispose();
}

// The database dbo through the mariadb client as root (socket).
static class Db
{
    public static string Scalar(string sql) => Run(sql).Trim();

    public static void Exec(string sql) => Run(sql);

    static string Run(string sql)
    {
        var start = new ProcessStartInfo("mariadb") { RedirectStandardOutput = true, RedirectStandardError = true };
        // -N drops the column header and -B gives tab-separated batch output, so a one-value query
        // yields just the value and multi-column rows come back joined by tabs.
        foreach (var arg in new[] { "-N", "-B", "dbo", "-e", sql })
            start.ArgumentList.Add(arg);
        using var p = Process.Start(start);
        // Standard error is read asynchronously while standard output is read to the end, so a
        // full error pipe cannot stall the child before it exits.
        var error = p.StandardError.ReadToEndAsync();
        var output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        // A failing statement throws, carrying both the SQL and the client's error text.
        if (p.ExitCode != 0)
            throw new InvalidOperationException($"{sql}: {error.Result}");
        return output;
    }
}
