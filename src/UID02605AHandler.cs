using System.Web;
using System.Web.UI;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// The page UID02605A.aspx, registered in web.config: one UID02605AUI a request, which takes the
	/// request (OnInit), runs its event (Process) and writes the page (Render).
	/// </summary>
	public class UID02605AHandler : IHttpHandler
	{
		public bool IsReusable
		{
			get { return false; }
		}

		public void ProcessRequest(HttpContext objHttpContext)
		{
			UID02605AUI objAction = new UID02605AUI();
			objAction.OnInit(objHttpContext);
			objAction.Process();
			objHttpContext.Response.ContentType = "text/html";
			objHttpContext.Response.ContentEncoding = System.Text.Encoding.UTF8;
			objAction.Render(new HtmlTextWriter(objHttpContext.Response.Output));
		}
	}
}
