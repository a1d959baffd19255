// Stand-in for the framework's namespace Ixlelin.Framework.UI: the page action's dispatch, the
// status values and panels that travel with the page, and the window that writes one HTML form
// posting back to the page, with its toolbar, messages, form, quick lookup and list.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	internal static class Html
	{
		/// <summary>
		/// zz(event, status, options) sets the event values and posts the form; DEFAULT (Add) first
		/// empties the form's fields.
		/// </summary>
		internal const string SCRIPT = "<script>function zz(a,s,o){var f=document.forms[0];f.ZZEventArgs.value=a;f.ZZEventStatus.value=s;"
			+ "f.ZZEventOpts.value=o||'';if(a=='DEFAULT')f.querySelectorAll('input.zzf').forEach(function(e){e.value=''});f.submit();}</script>";

		internal static string Enc(string text)
		{
			return HttpUtility.HtmlEncode(text ?? "");
		}

		internal static string Click(string cArgs, string cStatus, string cOpts)
		{
			return " onclick=\"zz('" + cArgs + "','" + cStatus + "','" + Enc(cOpts) + "')\"";
		}

		internal static void Hidden(HtmlTextWriter objTextWriter, string name, string value)
		{
			objTextWriter.Write("<input type=\"hidden\" name=\"" + Enc(name) + "\" value=\"" + Enc(value) + "\">");
		}

		internal static void Button(HtmlTextWriter objTextWriter, string caption, string onclick)
		{
			objTextWriter.Write("<button type=\"button\"" + onclick + ">" + Enc(caption) + "</button>");
		}

		internal static bool InList(string cList, string cValue)
		{
			return cValue != "" && (cList ?? "").Split(',', ';').Contains(cValue);
		}
	}

	/// <summary>
	/// A page action: Process hands ZZEventArgs to its handler.
	/// </summary>
	public abstract class BaseAction
	{
		public StreamContext Trans { get; set; }

		public string DbName { get; set; } = "";

		public string ZZEventArgs { get; set; } = "";

		public string ZZVIEW_STATUS_CODE { get; set; } = "";

		public abstract void OnInit(HttpContext objHttpContext);

		public abstract void Render(HtmlTextWriter objTextWriter);

		public abstract void OnRetrieve(string cDefined_Code);

		public abstract void OnDefault();

		public abstract void OnUpdate();

		public abstract void OnAddNew();

		public abstract void OnDelete();

		public abstract void OnUserDef(string cAction_Code, string cDefined_Code);

		/// <summary>
		/// "" or "RETRIEVE;CODE" to OnRetrieve(CODE); ADDNEW, UPDATE, DELETE and DEFAULT to their
		/// handlers; any other "ACTION;CODE" to OnUserDef(ACTION, CODE).
		/// </summary>
		public virtual void Process()
		{
			string[] args = (ZZEventArgs ?? "").Split(new[] { ';' }, 2);
			string code = args.Length > 1 ? args[1] : "";
			switch (args[0])
			{
				case "":
				case "RETRIEVE":
					OnRetrieve(code);
					break;
				case "ADDNEW":
					OnAddNew();
					break;
				case "UPDATE":
					OnUpdate();
					break;
				case "DELETE":
					OnDelete();
					break;
				case "DEFAULT":
					OnDefault();
					break;
				default:
					OnUserDef(args[0], code);
					break;
			}
		}
	}

	/// <summary>
	/// The status values of the page, read from the request; "" when absent.
	/// </summary>
	public class XStatus
	{
		static readonly string[] KEYS = { "ZZLiveBlock", "LOGON_LANG", "IsPostBack", "ZZEventArgs", "ZZEventOpts", "ZZEventStatus",
			"ZZEventStage", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE" };

		internal VContexts Values { get; } = new VContexts();

		public void OnInit(HttpContext objHttpContext)
		{
			foreach (string key in KEYS)
			{
				Values[key] = ZZGeneral.XRequest(objHttpContext.Request, key);
			}
		}

		public string this[string key]
		{
			get { return Values.getValue(key); }
			set { Values[key] = value ?? ""; }
		}
	}

	/// <summary>
	/// Values kept by screen and key that travel with the page as hidden fields "ZZPNL.UID.KEY".
	/// </summary>
	public class WebPanels
	{
		const string PREFIX = "ZZPNL.";

		VContexts _Values = new VContexts();

		public string this[string cUID_CODE, string key]
		{
			get { return _Values.getValue(cUID_CODE + "." + key); }
			set { _Values[cUID_CODE + "." + key] = value ?? ""; }
		}

		public VContexts getVContexts(string cUID_CODE, string key)
		{
			VContexts values = new VContexts();
			NameValueCollection pairs = HttpUtility.ParseQueryString(this[cUID_CODE, key]);
			foreach (string name in pairs.AllKeys.Where(k => k != null))
			{
				values[name] = pairs[name];
			}
			return values;
		}

		public void setValue(string cUID_CODE, string key, VContexts values)
		{
			this[cUID_CODE, key] = string.Join("&", values.Select(v => Uri.EscapeDataString(v.Key) + "=" + Uri.EscapeDataString(v.Value ?? "")));
		}

		internal void OnInit(HttpRequest objRequest)
		{
			foreach (string key in objRequest.Form.AllKeys.Concat(objRequest.QueryString.AllKeys).Where(k => k != null && k.StartsWith(PREFIX)))
			{
				_Values[key.Substring(PREFIX.Length)] = ZZGeneral.XRequest(objRequest, key);
			}
		}

		internal void Render(HtmlTextWriter objTextWriter)
		{
			foreach (KeyValuePair<string, string> value in _Values)
			{
				Html.Hidden(objTextWriter, PREFIX + value.Key, value.Value);
			}
		}
	}

	public class dbTab
	{
		public string UID_CODE { get; set; } = "";

		public StreamContext Trans { get; set; }

		public WebPanels Panels { get; private set; }

		public void Create()
		{
			Panels = new WebPanels();
		}
	}

	/// <summary>
	/// The page: OnInit hands the request to its panels, lookup and form (the view hands it to the
	/// list itself); Render writes the one form that posts back.
	/// </summary>
	public class Window
	{
		WebPanels _Panels = new WebPanels();

		WebLookup _Lookup;

		XForm _Form;

		WebCellsPanel _List;

		WebBTNS _ToolBar;

		public StreamContext Trans { get; set; }

		public string ZZLiveBlock { get; set; } = "";

		public string LOGON_LANG { get; set; } = "";

		public string DbName { get; set; } = "";

		public string UID_CODE { get; set; } = "";

		public string Template { get; set; } = "";

		public string VIEW_STATUS_CODE { get; set; } = "";

		public string VIEW_STAGEU_CODE { get; set; } = "";

		public XStatus WindowsStatus { get; set; } = new XStatus();

		public List<LogisticException> Exceptions { get; set; } = new List<LogisticException>();

		public void AddPanels(WebPanels objPanels)
		{
			_Panels = objPanels;
		}

		public void AddLookUp(WebLookup objLookup)
		{
			_Lookup = objLookup;
		}

		public void AddWebForm(XForm objForm)
		{
			_Form = objForm;
		}

		public void AddWxfPanel(WebCellsPanel objPanel)
		{
			_List = objPanel;
		}

		public void AddToolBar(WebBTNS objBTNS)
		{
			_ToolBar = objBTNS;
		}

		public void OnInit(HttpContext objHttpContext)
		{
			_Panels.OnInit(objHttpContext.Request);
			_Lookup?.OnInit(objHttpContext.Request);
			_Form?.OnInit(objHttpContext.Request);
		}

		/// <summary>
		/// The status values go back as hidden fields, the event values empty so that a post without
		/// a button only shows the record again.
		/// </summary>
		public void Render(HtmlTextWriter objTextWriter)
		{
			WindowsStatus["IsPostBack"] = "1";
			objTextWriter.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + Html.Enc(UID_CODE) + "</title>" + Html.SCRIPT
				+ "</head><body><form method=\"post\" action=\"" + Html.Enc(UID_CODE) + ".aspx\">");
			foreach (KeyValuePair<string, string> value in WindowsStatus.Values)
			{
				Html.Hidden(objTextWriter, value.Key, value.Key.StartsWith("ZZEvent") ? "" : value.Value);
			}
			_Panels.Render(objTextWriter);
			objTextWriter.Write("<div class=\"zztoolbar\">");
			_ToolBar?.Render(objTextWriter, VIEW_STATUS_CODE);
			objTextWriter.Write("</div><ul class=\"zzmessages\">");
			foreach (LogisticException exception in Exceptions)
			{
				objTextWriter.Write("<li>" + Html.Enc(exception.Name) + ": " + Html.Enc(exception.Logistic) + "</li>");
			}
			objTextWriter.Write("</ul>");
			_Form?.Render(objTextWriter, VIEW_STATUS_CODE);
			_Lookup?.Render(objTextWriter);
			_List?.Render(objTextWriter);
			objTextWriter.Write("</form></body></html>");
		}
	}

	/// <summary>
	/// The form: its controls in Index order, then the security and audit captions of AuthObject.
	/// </summary>
	public class XForm
	{
		List<AComponent> _Objects = new List<AComponent>();

		List<WebCaption> _Auths = new List<WebCaption>();

		List<VContexts> _Depends = new List<VContexts>();

		public string UID_CODE { get; set; } = "";

		public string DbName { get; set; } = "";

		public void AddObject(AComponent objComponent)
		{
			_Objects.Add(objComponent);
		}

		public void AuthObject(WebCaption objCaption)
		{
			_Auths.Add(objCaption);
		}

		/// <summary>
		/// Keeps the field dependencies of XDepend; the stand-in's XDepend gives none.
		/// </summary>
		public void AddXDepend(List<VContexts> objDepends)
		{
			_Depends = objDepends;
		}

		internal void OnInit(HttpRequest objRequest)
		{
			foreach (AComponent component in _Objects)
			{
				component.OnInit(objRequest);
			}
		}

		internal void Render(HtmlTextWriter objTextWriter, string cViewStatus)
		{
			List<AComponent> components = _Objects.OrderBy(c => c.Index).ToList();
			foreach (AComponent component in components.Where(c => c.Hidden))
			{
				component.Render(objTextWriter, cViewStatus);
			}
			objTextWriter.Write("<table class=\"zzform\"><tr>");
			foreach (AComponent component in components.Where(c => !c.Hidden).Concat(_Auths))
			{
				objTextWriter.Write((component.NEW_LINE ? "</tr><tr>" : "") + "<th>" + Html.Enc(component.Caption) + (component.Compulsory ? " *" : "") + "</th><td>");
				component.Render(objTextWriter, cViewStatus);
				objTextWriter.Write("</td>");
			}
			objTextWriter.Write("</tr></table>");
		}
	}

	public class WebTextBox : AComponent
	{
		public string OnBlurEvents { get; set; } = "";
	}

	public class WebDateBox : AComponent
	{
		protected override string InputType
		{
			get { return "date"; }
		}
	}

	public class WebCheckBox : AComponent
	{
		protected override string InputType
		{
			get { return "checkbox"; }
		}
	}

	public class WebFloatBox : AComponent
	{
		protected override string InputType
		{
			get { return "number"; }
		}
	}

	public class WebHideBox : AComponent
	{
		protected override string InputType
		{
			get { return "hidden"; }
		}
	}

	/// <summary>
	/// A read-only caption and its text.
	/// </summary>
	public class WebCaption : AComponent
	{
		internal override void Render(HtmlTextWriter objTextWriter, string cViewStatus)
		{
			objTextWriter.Write("<span id=\"" + Html.Enc(Name) + "\">" + Html.Enc(Text) + "</span>");
		}
	}

	/// <summary>
	/// A choice of value. When HIDDEN it posts its Text, or its first option's value when Text is empty.
	/// </summary>
	public class WebOption
	{
		List<KeyValuePair<string, string>> _Options = new List<KeyValuePair<string, string>>();

		public string Name { get; set; } = "";

		public string Text { get; set; } = "";

		public string STATUS_CODE { get; set; } = "";

		public string VIEW_STATUS_CODE { get; set; } = "";

		public string VIEW_STAGEU_CODE { get; set; } = "";

		public void Add(string value, string caption)
		{
			_Options.Add(new KeyValuePair<string, string>(value, caption));
		}

		internal void OnInit(HttpRequest objRequest)
		{
			Text = ZZGeneral.XRequest(objRequest, Name);
		}

		internal void Render(HtmlTextWriter objTextWriter)
		{
			if (STATUS_CODE == "HIDDEN")
			{
				Html.Hidden(objTextWriter, Name, Text != "" || _Options.Count == 0 ? Text : _Options[0].Key);
				return;
			}
			objTextWriter.Write("<select name=\"" + Html.Enc(Name) + "\">");
			foreach (KeyValuePair<string, string> option in _Options)
			{
				objTextWriter.Write("<option value=\"" + Html.Enc(option.Key) + "\"" + (option.Key == Text ? " selected" : "") + ">" + Html.Enc(option.Value) + "</option>");
			}
			objTextWriter.Write("</select>");
		}
	}

	/// <summary>
	/// The quick lookup: its column (XWebOption), its text and a button that posts RETRIEVE;LOOKUP.
	/// </summary>
	public class WebLookup
	{
		const string NAME = "Txt_Quick_Data";

		public string Text { get; set; } = "";

		public string UGET_CODE { get; set; } = "";

		public StreamContext Trans { get; set; }

		public string DbName { get; set; } = "";

		public WebOption XWebOption { get; set; } = new WebOption();

		internal void OnInit(HttpRequest objRequest)
		{
			Text = ZZGeneral.XRequest(objRequest, NAME);
			XWebOption.OnInit(objRequest);
		}

		internal void Render(HtmlTextWriter objTextWriter)
		{
			objTextWriter.Write("<div class=\"zzlookup\">");
			XWebOption.Render(objTextWriter);
			objTextWriter.Write("<input type=\"text\" name=\"" + NAME + "\" value=\"" + Html.Enc(Text) + "\">");
			Html.Button(objTextWriter, "Lookup", Html.Click("RETRIEVE;LOOKUP", "VIEW", ""));
			objTextWriter.Write("</div>");
		}
	}

	/// <summary>
	/// The list of query USQL_CODE, filtered by the where clauses given, PageSize rows a page; VIEW_STATUS
	/// carries the page. A click on a row posts RETRIEVE;PICKUP with its key; the row whose key equals
	/// Pointer_Value is marked.
	/// </summary>
	public class WebCellsPanel
	{
		List<string[]> _Where = new List<string[]>();

		Wxf _Wxf = new Wxf();

		int _Page;

		public string Name { get; set; } = "";

		public string UID_CODE { get; set; } = "";

		public string USQL_CODE { get; set; } = "";

		public string STATUS_CODE { get; set; } = "";

		public bool IsRender { get; set; }

		public string DbName { get; set; } = "";

		public int PageSize { get; set; } = 15;

		public string ZZMUKI_EDITION { get; set; } = "";

		public bool WxfLook_Up { get; set; }

		public StreamContext Trans { get; set; }

		public string VIEW_STATUS_CODE { get; set; } = "";

		public string VIEW_STAGEU_CODE { get; set; } = "";

		public string ZZEventArgs { get; set; } = "";

		public string Pointer_Value { get; set; } = "";

		public VContexts VIEW_STATUS { get; set; } = new VContexts();

		public void OnInit(HttpContext objHttpContext)
		{
			VIEW_STATUS["PAGE"] = ZZGeneral.XRequest(objHttpContext.Request, Name + ".PAGE");
		}

		public void AddXWhereClause(string cKey, string cColumns, string cValue)
		{
			_Where.Add(new[] { cKey, cColumns, cValue });
		}

		/// <summary>
		/// Reads the query's rows, each with its key in the format of PK_DATA, and keeps the page
		/// within them.
		/// </summary>
		public void Process()
		{
			ZZSQLStatement statement = new ZZSQLStatement { Trans = Trans, UID_CODE = UID_CODE };
			statement.Process(USQL_CODE);
			foreach (string[] where in _Where)
			{
				statement.oZZQLite.AddXWhereClause(where[0], where[1], where[2]);
			}
			statement.oZZQLite.Make();
			QueryRows rows = new QueryRows(Trans) { CommandText = statement.oZZQLite.SQLStatement };
			rows.Open();
			ZZCOLUMN column = new ZZCOLUMN { Trans = Trans };
			_Wxf.XDeclareStart();
			statement.oZZQLite.AttributeMappings.ForEach(_Wxf.XDeclare);
			_Wxf.XDeclareFinal();
			for (; !rows.EOF; rows.MoveNext())
			{
				_Wxf.AddNew();
				List<string> keys = new List<string>();
				for (int i = 0; i < _Wxf.Columns.Count; i++)
				{
					AttributeMapping mapping = _Wxf.Columns[i];
					_Wxf[mapping.Name] = rows[i];
					column.getDefault(mapping.TableName, mapping.ColumnName);
					if (column.PK_COLUMN_BIT)
					{
						keys.Add(ZZGeneral.Base64Encoder(mapping.ColumnName + "=" + rows[i]));
					}
				}
				_Wxf.PK_DATA = string.Join("|", keys);
				_Wxf.Update();
			}
			rows.Close();
			_Page = Math.Max(0, Math.Min(VIEW_STATUS.getInteger("PAGE"), (_Wxf.Rows.Count - 1) / PageSize));
			VIEW_STATUS["PAGE"] = _Page.ToString();
		}

		internal void Render(HtmlTextWriter objTextWriter)
		{
			ZZCaptions captions = new ZZCaptions { DbName = DbName };
			captions.LoadCaption();
			Html.Hidden(objTextWriter, Name + ".PAGE", _Page.ToString());
			objTextWriter.Write("<table class=\"zzlist\" id=\"" + Html.Enc(Name) + "\"><tr>");
			foreach (AttributeMapping mapping in _Wxf.Columns)
			{
				objTextWriter.Write("<th>" + Html.Enc(captions.Caption(UID_CODE, "lbl_" + mapping.ColumnName)) + "</th>");
			}
			objTextWriter.Write("</tr>");
			foreach (VContexts row in _Wxf.Rows.Skip(_Page * PageSize).Take(PageSize))
			{
				objTextWriter.Write("<tr" + (row.getValue("PK_DATA") == Pointer_Value ? " class=\"zzpointer\"" : "")
					+ Html.Click("RETRIEVE;PICKUP", "VIEW", row.getValue("PK_DATA")) + ">");
				foreach (AttributeMapping mapping in _Wxf.Columns)
				{
					objTextWriter.Write("<td>" + Html.Enc(row.getValue(mapping.Name)) + "</td>");
				}
				objTextWriter.Write("</tr>");
			}
			objTextWriter.Write("</table>");
			string page = "document.forms[0]['" + Name + ".PAGE'].value=";
			string retrieve = "zz('RETRIEVE','" + VIEW_STATUS_CODE + "','')\"";
			if (_Page > 0)
			{
				Html.Button(objTextWriter, "<", " onclick=\"" + page + (_Page - 1) + ";" + retrieve);
			}
			if ((_Page + 1) * PageSize < _Wxf.Rows.Count)
			{
				Html.Button(objTextWriter, ">", " onclick=\"" + page + (_Page + 1) + ";" + retrieve);
			}
		}
	}

	/// <summary>
	/// The record buttons: Edit and Delete for a Verified record only; Save and Cancel are shown
	/// in ADDNEW or UPDATE only.
	/// </summary>
	public class dbToolbar
	{
		public string BTNS_CODE { get; set; } = "";

		public string UID_CODE { get; set; } = "";

		public StreamContext Trans { get; set; }

		public string DATA_STATUS_CODE { get; set; } = "";

		public WebBTNS XWebBTNS { get; private set; }

		public void Process()
		{
			XWebBTNS = new WebBTNS();
			XWebBTNS.Add("First", "RETRIEVE;FIRST", "VIEW", "");
			XWebBTNS.Add("Previous", "RETRIEVE;PREV", "VIEW", "");
			XWebBTNS.Add("Next", "RETRIEVE;NEXT", "VIEW", "");
			XWebBTNS.Add("Last", "RETRIEVE;LAST", "VIEW", "");
			XWebBTNS.Add("Add", "DEFAULT", "ADDNEW", "");
			if (DATA_STATUS_CODE == "Verified")
			{
				XWebBTNS.Add("Edit", "RETRIEVE", "UPDATE", "");
				XWebBTNS.Add("Delete", "DELETE", "VIEW", "");
			}
			XWebBTNS.Add("Save", "ADDNEW", "VIEW", "ADDNEW");
			XWebBTNS.Add("Save", "UPDATE", "VIEW", "UPDATE");
			XWebBTNS.Add("Cancel", "RETRIEVE;CANCEL", "VIEW", "ADDNEW,UPDATE");
		}
	}

	/// <summary>
	/// Buttons, each with its event, the status it moves to and the view statuses that show it
	/// ("" for all).
	/// </summary>
	public class WebBTNS
	{
		List<string[]> _Buttons = new List<string[]>();

		public void Add(string caption, string cArgs, string cStatus, string cShownIn)
		{
			_Buttons.Add(new[] { caption, cArgs, cStatus, cShownIn });
		}

		internal void Render(HtmlTextWriter objTextWriter, string cViewStatus)
		{
			foreach (string[] button in _Buttons.Where(b => b[3] == "" || Html.InList(b[3], cViewStatus)))
			{
				Html.Button(objTextWriter, button[0], Html.Click(button[1], button[2], ""));
			}
		}
	}
}
