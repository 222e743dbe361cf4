/*
 * Provides the page base, phrase lookup from an XML language file, posted-form access and a menu
 * tree. XTR7Page carries the connection, security, profile and form objects, and setting its
 * Language also sets the parent page's Language. cLanguage loads the phrase file once into a
 * static document that every instance shares, and answers queries by XPath. cMenu attaches each
 * item under a parent that was added earlier and renders the result as nested lists.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Text;
using System.Web;
using System.Xml;

public partial class XTR7_CallcentermaskeCY
{
	// Base of the page objects
	public class XTR7Page
	{
		protected XTR7_CallcentermaskeCY m_ParentPage;
		protected XTR7Page m_Page;
		protected string m_PageID = "";
		protected string m_PageObjName = "";
		protected string m_PageObjTypeName = "";
		protected string m_TableName = "";
		private cLanguage m_Language;

		public XTR7_CallcentermaskeCY ParentPage { get { return m_ParentPage; } }
		/// <summary>
		/// Page returns this instance, not m_Page.
		/// </summary>
		public XTR7Page Page { get { return this; } }
		public string PageID { get { return m_PageID; } }
		public string PageObjName { get { return m_PageObjName; } }
		public string TableName { get { return m_TableName; } }
		public cConnection Conn;
		public cAdvancedSecurity Security;
		public cUserProfile UserProfile;
		public cFormObj ObjForm;

		public cLanguage Language {
			get { return m_Language; }
			set {
				m_Language = value;
				// The language is copied to the parent page when there is one, so both resolve
				// phrases from the same object.
				if (m_ParentPage != null) m_ParentPage.Language = value;
			}
		}
	}

	// Phrases from the phrase file named by the LanguageFile setting
	public class cLanguage
	{
		private static XmlDocument Doc;

		public cLanguage(XTR7Page APage) {
			// Only the first instance loads the file, and later instances reuse the static
			// document. Doc is assigned only after Load succeeds, so a failed load leaves it null
			// and the next instance tries again.
			if (Doc == null) {
				XmlDocument d = new XmlDocument();
				d.Load(HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["LanguageFile"]));
				Doc = d;
			}
		}

		private string Get(string xpath) {
			XmlNode n = Doc.SelectSingleNode(xpath);
			// A missing node gives an empty string.
			return (n != null) ? n.Attributes["value"].Value : "";
		}

		public string Phrase(string id) {
			string s = Get("/ew-language/global/phrase[@id='" + id + "']");
			// A missing global phrase falls back to its own id, whereas menu, table and field
			// phrases return an empty string.
			return (s != "") ? s : id;
		}
		public string MenuPhrase(string id, string name) { return Get("/ew-language/menu[@id='" + id + "']/phrase[@id='" + name + "']"); }
		public string TablePhrase(string table, string name) { return Get("/ew-language/table[@id='" + table + "']/phrase[@id='" + name + "']"); }
		public string FieldPhrase(string table, string field, string name) { return Get("/ew-language/table[@id='" + table + "']/field[@id='" + field + "']/phrase[@id='" + name + "']"); }
	}

	// Posted form values; Index numbers the rows of a grid (x1_Field, x2_Field, ...)
	public class cFormObj
	{
		public int Index = -1;
		public string GetValue(string name) {
			// When Index is set, it goes after the first character: field x_Name at Index 2 reads
			// x2_Name. At Index -1 the name is read as it stands.
			if (Index >= 0 && name.Length > 1) name = name.Substring(0, 1) + Index + name.Substring(1);
			// A missing form value reads as an empty string, never as null.
			return HttpContext.Current.Request.Form[name] ?? "";
		}
	}

	// Menu tree
	public class cMenu
	{
		public XTR7_CallcentermaskeCY ParentPage;
		public string Id;
		public bool IsRoot;
		private ArrayList Items = new ArrayList();
		private class cMenuItem { public int Id, ParentId; public string Text, Url; public cMenu SubMenu; }

		public cMenu(string id, bool isRoot) { Id = id; IsRoot = isRoot; }

		public void AddMenuItem(int id, string text, string url, int parentId, string src, string target, bool allowed) {
			// Items that are not allowed are dropped, and so are any children added later, because
			// their parent is then never found.
			if (!allowed) return;
			cMenuItem item = new cMenuItem { Id = id, ParentId = parentId, Text = text, Url = url };
			cMenuItem parent = (parentId < 0) ? null : Find(this, parentId);
			// A non-negative parentId must name an item already present somewhere in the tree,
			// otherwise the item is dropped, so parents must be added before their children.
			if (parentId >= 0 && parent == null) return;
			if (parent == null) {
				Items.Add(item);
			} else {
				// A submenu is created when the first child arrives.
				if (parent.SubMenu == null) parent.SubMenu = new cMenu("", false);
				parent.SubMenu.Items.Add(item);
			}
		}

		/// <summary>
		/// Depth-first search that returns the first item carrying the id, or null.
		/// </summary>
		private static cMenuItem Find(cMenu menu, int id) {
			foreach (cMenuItem i in menu.Items) {
				if (i.Id == id) return i;
				cMenuItem sub = (i.SubMenu != null) ? Find(i.SubMenu, id) : null;
				if (sub != null) return sub;
			}
			return null;
		}

		// Nested lists; a group without a link is shown only when it has items
		public string Render() {
			StringBuilder sb = new StringBuilder("<ul" + (IsRoot ? " class=\"ewMenu\"" : "") + ">");
			foreach (cMenuItem i in Items) {
				// An item with neither a URL nor children is skipped. Only the URL is
				// HTML-encoded; the text is written as given.
				if (i.Url == "" && i.SubMenu == null) continue;
				sb.Append("<li>" + ((i.Url != "") ? "<a href=\"" + ew_HtmlEncode(i.Url) + "\">" + i.Text + "</a>" : i.Text));
				if (i.SubMenu != null) sb.Append(i.SubMenu.Render());
				sb.Append("</li>");
			}
			return sb.Append("</ul>").ToString();
		}
	}
}
