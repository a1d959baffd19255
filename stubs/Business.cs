// Stand-in for the framework's namespace Ixlelin.Framework.Business: the base of a model, the
// arguments of an event and the base of a form control.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// The base of a screen's business logic: the request's transaction, session and user.
	/// </summary>
	public class BLogic
	{
		public string ZZLiveBlock { get; set; } = "";

		public StreamContext Trans { get; set; }

		public string ZZLOGON_ID { get; set; } = "";
	}

	/// <summary>
	/// What an event hands to the model. Data gives null for a name that is not there.
	/// </summary>
	public class XEventArgs
	{
		public int Top { get; set; }

		public NameValueCollection Data { get; } = new NameValueCollection();

		public string UDEF_CODE { get; set; } = "";

		public string Events { get; set; } = "";

		public string STATUS_CODE { get; set; } = "";

		public string Sender { get; set; } = "";
	}

	/// <summary>
	/// A form control: it reads its own value from the request by its Name and writes itself as an
	/// input, editable when the window's view status is in its STATUS_CODE list.
	/// </summary>
	public abstract class AComponent
	{
		public string Name { get; set; } = "";

		public string Text { get; set; } = "";

		public int Length { get; set; }

		public int Height { get; set; }

		public int Decimal_Point { get; set; }

		public string STATUS_CODE { get; set; } = "";

		public bool Compulsory { get; set; }

		public string Caption { get; set; } = "";

		public int COLSPAN { get; set; }

		public int ROWSPAN { get; set; }

		public int Index { get; set; }

		public bool NEW_LINE { get; set; }

		public bool NEW_CELL { get; set; }

		public bool LINE_REVEAL { get; set; }

		protected virtual string InputType
		{
			get { return STATUS_CODE == "HIDDEN" ? "hidden" : "text"; }
		}

		internal bool Hidden
		{
			get { return InputType == "hidden"; }
		}

		internal virtual void OnInit(HttpRequest objRequest)
		{
			Text = Util.ZZGeneral.XRequest(objRequest, Name);
		}

		internal virtual void Render(HtmlTextWriter objTextWriter, string cViewStatus)
		{
			bool editable = Html.InList(STATUS_CODE, cViewStatus);
			string type = InputType;
			objTextWriter.Write("<input type=\"" + type + "\" class=\"zzf\" name=\"" + Html.Enc(Name) + "\" value=\""
				+ (type == "checkbox" ? "Y\"" + (Text == "Y" ? " checked" : "") : Html.Enc(Text) + "\"")
				+ (Length > 0 ? " maxlength=\"" + Length + "\"" : "")
				+ (type == "number" ? " step=\"" + (Decimal_Point > 0 ? "0." + new string('0', Decimal_Point - 1) + "1" : "1") + "\"" : "")
				+ (editable ? "" : " readonly") + ">");
		}
	}
}
