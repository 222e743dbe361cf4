/*
 * Integration tests for the report lists: agents' calls, QC agents' checks, campaign reports, the
 * agent campaign grid, their exports, and refusal without rights. Each test builds its own call
 * centre and campaign under a new administrator, seeds AGCall, QCCall and Customers rows for today
 * or yesterday, opens the report through the link the menu offers, and reads the cells of the row
 * holding a seeded name. A second search over one day thirty days back must find no such row,
 * which shows the date range limits the rows.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

public class ReportsTests
{
    /// <summary>
    /// Dates in the yyyyMMdd form the call tables store; DateParam turns them into the dd.MM.yyyy
    /// form the search fields take.
    /// </summary>
    static readonly string Today = DateTime.Today.ToString("yyyyMMdd");
    static readonly string Yesterday = DateTime.Today.AddDays(-1).ToString("yyyyMMdd");

    static string NewName(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 12);

    static string Insert(string sql) => Db.Scalar(sql + "; SELECT LAST_INSERT_ID()");

    // An active call centre and a campaign of the same call centre administrator
    static (string cc, string campaign, string campaignName) AddCallcenterAndCampaign()
    {
        var name = NewName("cp");
        // The shared administrator is itself a level-1 staff row with call centre 0.
        var admin = AddStaff(1, "0").id;
        // The centre is active, under parent 1, with the new administrator.
        var cc = Insert($"INSERT INTO Callcenters (CallcentersName, CallcentersActive, CallcentersParentID, CallcentersAdmin) VALUES ('{NewName("cc")}', 1, 1, {admin})");
        var campaign = Insert($"INSERT INTO Campaigns (CampaignsName, CampaignsActive, CampaignsAdmin) VALUES ('{name}', 1, {admin})");
        return (cc, campaign, name);
    }

    /// <summary>
    /// Inserts an active Admins row whose name and login are both the new name, and returns its id
    /// with that name.
    /// </summary>
    static (string id, string name) AddStaff(int level, string cc)
    {
        var name = NewName("st");
        return (Insert($"INSERT INTO Admins (AdminsName, AdminsUser, AdminsPass, AdminsLevel, AdminsActive, AdminsCallcenter) VALUES ('{name}', '{name}', 'pw', {level}, 1, {cc})"), name);
    }

    static async Task<Site> AdminSite()
    {
        var site = new Site();
        await site.SignIn("admin", "master");
        return site;
    }

    // The report's link in the menu (today's range), with more search values
    static async Task<string> MenuLink(Site site, string page, string more)
    {
        var html = await site.GetText("default.aspx");
        // Takes the first href that starts with the page name; HtmlDecode turns &amp; in the menu
        // link into &, so more must begin with & to extend its query.
        var m = Regex.Match(html, "href=\"(" + Regex.Escape(page) + "[^\"]*)\"");
        Assert.True(m.Success, page + " is not in the menu");
        return WebUtility.HtmlDecode(m.Groups[1].Value) + more;
    }

    // Cells of the list row that shows the name, or null
    static string[] Row(string html, string name)
    {
        Assert.Contains("class=\"ewTable\"", html);
        // Cuts the page down to the list table first, so rows of tables before it are never
        // matched.
        html = html.Substring(html.IndexOf("class=\"ewTable\""));
        // A row matches when a cell holds exactly the name, either upper-cased or as given; only
        // the first such row is used.
        var row = Regex.Matches(html, "<tr>(.*?)</tr>", RegexOptions.Singleline).Select(m => m.Groups[1].Value)
            .FirstOrDefault(r => r.Contains(">" + name.ToUpper() + "<") || r.Contains(">" + name + "<"));
        // Returns every td of that row, or null when no row matched, so callers can assert Null
        // for an empty range.
        return row == null ? null : Regex.Matches(row, "<td>(.*?)</td>", RegexOptions.Singleline).Select(m => m.Groups[1].Value).ToArray();
    }

    /// <summary>
    /// Reorders eight digits yyyyMMdd into dd.MM.yyyy by fixed substrings, so the input must be
    /// exactly eight characters.
    /// </summary>
    static string DateParam(string yyyymmdd) => yyyymmdd.Substring(6, 2) + "." + yyyymmdd.Substring(4, 2) + "." + yyyymmdd.Substring(0, 4);

    [Fact]
    public async Task AgentsCallsCountTheAgentsCallsOfTheRange()
    {
        var (cc, campaign, _) = AddCallcenterAndCampaign();
        var agent = AddStaff(5, cc);
        // Four calls today with results 1, 1, 2 and 3, and one yesterday outside the menu's range.
        foreach (var (result, date) in new[] { (1, Today), (1, Today), (2, Today), (3, Today), (1, Yesterday) })
            Db.Exec($"INSERT INTO AGCall (AGCallAgent, AGCallCallcenter, AGCallCampaign, AGCallResult, AGCallDate) VALUES ({agent.id}, {cc}, {campaign}, {result}, {date})");
        // One QC check of this agent's call today.
        Db.Exec($"INSERT INTO QCCall (QCCallAGAgent, QCCallAGDate, QCCallCallcenter, QCCallCampaign, QCCallResult, QCCallDate) VALUES ({agent.id}, {Today}, {cc}, {campaign}, 1, {Today})");
        using var site = await AdminSite();

        // Only today's four calls count: total 4, the two result-1 calls as OK 2, one NE, one KI,
        // and the QC check as QCOK 1.
        var html = await site.GetText(await MenuLink(site, "CCAgentsCallslist.aspx", $"&z_AdminsCallcenter=%3D&x_AdminsCallcenter={cc}"));
        // AdminsCallcenter, AdminsName, TotalCalls, OKCalls, NECalls, KICalls, FNCalls, WVCalls, QCOK
        Assert.Equal(new[] { "4", "2", "1", "1", "0", "0", "1" }, Row(html, agent.name)?.Skip(2).Take(7));

        // A single day thirty days back holds none of the seeded calls, so the agent has no row.
        var old = DateParam(DateTime.Today.AddDays(-30).ToString("yyyyMMdd"));
        html = await site.GetText($"CCAgentsCallslist.aspx?z_AGCallDate=BETWEEN&x_AGCallDate={old}&y_AGCallDate={old}&z_AdminsCallcenter=%3D&x_AdminsCallcenter={cc}");
        Assert.Null(Row(html, agent.name));
    }

    [Fact]
    public async Task QCAgentCallsCountTheQCAgentsChecksOfTheRange()
    {
        var (cc, campaign, _) = AddCallcenterAndCampaign();
        var qc = AddStaff(3, cc);
        // Three checks today with results 1, 1 and 3, and one yesterday outside the range.
        foreach (var (result, date) in new[] { (1, Today), (1, Today), (3, Today), (2, Yesterday) })
            Db.Exec($"INSERT INTO QCCall (QCCallAgent, QCCallCallcenter, QCCallCampaign, QCCallResult, QCCallDate) VALUES ({qc.id}, {cc}, {campaign}, {result}, {date})");
        // Two customers with AG result 1 and QC result 0 in this centre and campaign.
        for (var i = 0; i < 2; i++)
            Db.Exec($"INSERT INTO Customers (CustomersCallcenter, CustomersCampaign, CustomersAGResult, CustomersQCResult) VALUES ({cc}, {campaign}, 1, 0)");
        using var site = await AdminSite();

        // The two customers give WaitingQC 2, the three checks today give total 3 and OK 2, and
        // the result-3 check counts under ST.
        var html = await site.GetText(await MenuLink(site, "QCAgentCallslist.aspx", $"&z_AdminsCallcenter=%3D&x_AdminsCallcenter={cc}"));
        // AdminsCallcenter, AdminsName, WaitingQC, TotalCalls, OKCalls, NECalls, STCalls
        Assert.Equal(new[] { "2", "3", "2", "0", "1" }, Row(html, qc.name)?.Skip(2).Take(5));

        var old = DateParam(DateTime.Today.AddDays(-30).ToString("yyyyMMdd"));
        html = await site.GetText($"QCAgentCallslist.aspx?z_QCCallDate=BETWEEN&x_QCCallDate={old}&y_QCCallDate={old}&z_AdminsCallcenter=%3D&x_AdminsCallcenter={cc}");
        Assert.Null(Row(html, qc.name));
    }

    [Fact]
    public async Task CampaignReportsCountTheCampaignsCallsAndCustomers()
    {
        var (cc, campaign, name) = AddCallcenterAndCampaign();
        var agent = AddStaff(5, cc);
        // Four calls today with results 1, 2, 2 and 5.
        foreach (var result in new[] { 1, 2, 2, 5 })
            Db.Exec($"INSERT INTO AGCall (AGCallAgent, AGCallCallcenter, AGCallCampaign, AGCallResult, AGCallDate) VALUES ({agent.id}, {cc}, {campaign}, {result}, {Today})");
        Db.Exec($"INSERT INTO QCCall (QCCallAGAgent, QCCallAGDate, QCCallCallcenter, QCCallCampaign, QCCallResult, QCCallDate) VALUES ({agent.id}, {Today}, {cc}, {campaign}, 1, {Today})");
        // three customers in the pool, two in the call centre: one not yet called, one called OK
        foreach (var (center, result) in new[] { ("0", 0), ("0", 0), ("0", 0), (cc, 0), (cc, 1) })
            Db.Exec($"INSERT INTO Customers (CustomersCallcenter, CustomersCampaign, CustomersAGResult) VALUES ({center}, {campaign}, {result})");
        using var site = await AdminSite();

        // Calls give OK 1 and NE 2; the five customers give Pool 3 for call centre 0, Vert 2 for
        // this centre, and Total 5.
        var html = await site.GetText(await MenuLink(site, "CampaignReportslist.aspx", $"&z_CampaignsName=%3D&x_CampaignsName={name}"));
        // AGCallCallcenter, CampaignsName, OK, NE, KI, FN, WV, QC, Unbe, Frei, Pool, Vert, Total
        Assert.Equal(new[] { "1", "2", "0", "0", "1", "1", "1", "1", "3", "2", "5" }, Row(html, name)?.Skip(2).Take(11));

        var old = DateParam(DateTime.Today.AddDays(-30).ToString("yyyyMMdd"));
        html = await site.GetText($"CampaignReportslist.aspx?z_AGCallDate=BETWEEN&x_AGCallDate={old}&y_AGCallDate={old}&z_CampaignsName=%3D&x_CampaignsName={name}");
        Assert.Null(Row(html, name));
    }

    [Fact]
    public async Task AgentsCampaignIsChangedInTheGrid()
    {
        var (cc, campaign, name) = AddCallcenterAndCampaign();
        var agent = AddStaff(5, cc);
        using var site = await AdminSite();

        // Before any change the agent's campaign column shows ALL.
        var html = await site.GetText($"CCAgentCampaignslist.aspx?z_AdminsCallcenter=%3D&x_AdminsCallcenter={cc}");
        Assert.Equal("ALL", Row(html, agent.name)?[2]);
        // Grid edit numbers its rows; the index comes from the hidden k<n>_key field whose value
        // is the agent's id.
        html = await site.GetText("CCAgentCampaignslist.aspx?a=gridedit");
        var index = Regex.Match(html, $"name=\"k(\\d+)_key\" id=\"k\\d+_key\" value=\"{agent.id}\"").Groups[1].Value;
        Assert.Matches($"<option value=\"{campaign}\">{name}</option>", html);

        // Posts only that row's key and campaign with a_list=gridupdate; the reply lists the agent
        // with the campaign name upper-cased, and the id is stored.
        var r = await site.Post("CCAgentCampaignslist.aspx", ("a_list", "gridupdate"), ($"k{index}_key", agent.id), ($"x{index}_AdminsCampaign", campaign));
        html = await r.Content.ReadAsStringAsync();
        Assert.Contains("Update succeeded", html);
        Assert.Equal(name.ToUpper(), Row(html, agent.name)?[2]);
        Assert.Equal(campaign, Db.Scalar($"SELECT AdminsCampaign FROM Admins WHERE AdminsID = {agent.id}"));
    }

    [Fact]
    public async Task ExportsSendOnlyTheRows()
    {
        var (cc, campaign, _) = AddCallcenterAndCampaign();
        var agent = AddStaff(5, cc);
        Db.Exec($"INSERT INTO AGCall (AGCallAgent, AGCallCallcenter, AGCallCampaign, AGCallResult, AGCallDate) VALUES ({agent.id}, {cc}, {campaign}, 1, {Today})");
        using var site = await AdminSite();
        // The search is run first and kept between requests; every export below uses it.
        await site.GetText($"CCAgentsCallslist.aspx?z_AGCallDate=BETWEEN&x_AGCallDate={DateParam(Today)}&y_AGCallDate={DateParam(Today)}&z_AdminsCallcenter=%3D&x_AdminsCallcenter={cc}");

        // Each format must hold the agent's row as name, total 1 and OK 1, and none of the page's
        // sign-out link or forms.
        foreach (var (format, type, row) in new[] {
            ("csv", "application/csv", $"\"{agent.name.ToUpper()}\",\"1\",\"1\""),
            ("excel", "application/vnd.ms-excel", $"<td>{agent.name.ToUpper()}</td><td>1</td><td>1</td>"),
            ("word", "application/vnd.ms-word", $"<td>{agent.name.ToUpper()}</td><td>1</td><td>1</td>"),
            ("html", "text/html", $"<td>{agent.name.ToUpper()}</td><td>1</td><td>1</td>"),
            ("xml", "text/xml", $"<AdminsName>{agent.name.ToUpper()}</AdminsName><TotalCalls>1</TotalCalls><OKCalls>1</OKCalls>") })
        {
            var r = await site.Get("CCAgentsCallslist.aspx?export=" + format);
            var body = await r.Content.ReadAsStringAsync();
            Assert.Equal(type, r.Content.Headers.ContentType.MediaType);
            Assert.Contains(row, body);
            Assert.DoesNotContain("logout.aspx", body);
            Assert.DoesNotContain("<form", body);
        }
    }

    [Fact]
    public async Task ReportsRefuseAUserWithoutTheRight()
    {
        // A random level id with no permissions inserted for it.
        var level = new Random().Next(100000, 999999);
        var user = NewName("u");
        Db.Exec($"INSERT INTO Admins (AdminsName, AdminsUser, AdminsPass, AdminsLevel, AdminsActive) VALUES ('{user}', '{user}', 'pw', {level}, 1)");
        using var site = new Site();
        await site.SignIn(user, "pw");
        // Each report redirects this user to the sign-in page.
        foreach (var page in new[] { "CCAgentsCallslist.aspx", "QCAgentCallslist.aspx", "CampaignReportslist.aspx", "CCAgentCampaignslist.aspx" })
            Assert.EndsWith("/login.aspx", Site.FinalUrl(await site.Get(page)));
    }
}
