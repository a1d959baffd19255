/*
 * Drives one web screen for the customer record. OnInit loads view state and copies the database
 * name, Process wraps base.Process in a writable transaction and rolls it back on any exception,
 * and Render writes the view back out. Each handler passes the view's entity to UID02605AM. It
 * adopts the returned entity only when the outcome is clean, meaning no exceptions, or "Verified"
 * for retrieves, and it always copies the returned exceptions to the view. OnRetrieve shapes the
 * lookup arguments from the event code first, and OnDelete reuses it to move on after a delete.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
	public class UID02605AUI : BaseAction
	{
		#region Variables.
		/// <summary>
		/// The INI file name.
		/// </summary>
		private	 const	string		ZFILE_NAME					=   "UID02605AC";
		
		/// <summary>
		/// Ixlelin Edition of this Function.
		/// </summary>
		private const	string		IXLELIN_EDITION				=	"MIN";

		#endregion

		#region New Variables...
		#region DataStores
		/// <summary>
		/// OnRetrieve and OnUserDef share this instance within one request, and each sets its own
		/// fields before handing it to the model.
		/// </summary>
		private XEventArgs _XEventArgs    = new XEventArgs();

		private UID02605AM _UID02605AM    = new UID02605AM();
		#endregion
		#region Controls

		private WebLookup		objWebLookup		= new WebLookup();
		private WebOption		objWebOption		= new WebOption();

		private WebCellsPanel	oWebWxfPanel		= new WebCellsPanel();

		private ZZCaptions		_Captions			= new ZZCaptions();

		#endregion
		#region View State
		/// <summary>
		/// Holds the screen's view state. OnInit loads it from the HttpContext, the handlers read
		/// and replace its Entity and Exceptions, and Render writes it out.
		/// </summary>
		private UID02605AV _UID02605AV    = new UID02605AV();
		#endregion
		#endregion

		/// <summary>
		/// Default Constructor
		/// </summary>
		#region UID02605AUI()
		public UID02605AUI()
		{
		}
		#endregion

		#region OnRetrieve
		public override void OnRetrieve(string cDefined_Code)
		{
			_XEventArgs.UDEF_CODE = cDefined_Code;

			UID02605AE objDat = _UID02605AV.Entity;
			
			// LOOKUP picks the column or columns to search from ZZWebOption. It saves both the
			// lookup text and the column choice in ZZPanels, where the ACTIVETAB branch reads them
			// back.
			if (cDefined_Code == "LOOKUP")
			{
				if (_UID02605AV.ZZWebOption != "")
				{
					if (_UID02605AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
					{
						_XEventArgs.Data["LOOKUP_DATA"] = _UID02605AV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02605AV.ZZWebOption;

						_UID02605AV.ZZPanels["UID02605A", "lookup"] = _UID02605AV.ZZLookup;
						_UID02605AV.ZZPanels["UID02605A", "column"] = _UID02605AV.ZZWebOption;
					}
					else
					{
						// For ZZLOOKUP_ANY_COLUMN the model gets every searchable column as one
						// string with a leading separator,
						// ";ZNCOMHDM.COMBO_CODE;ZNCOMHDM.COMBO_NAME1;...;ZNCOMHDM.COMBO_NAME4".
						// The panel keeps the option marker itself, so a restored tab shows the
						// same option.
						string lColumn = "";

						lColumn += ";" + "ZNCOMHDM.COMBO_CODE";
						lColumn += ";" + "ZNCOMHDM.COMBO_NAME1";
						lColumn += ";" + "ZNCOMHDM.COMBO_NAME2";
						lColumn += ";" + "ZNCOMHDM.COMBO_NAME3";
						lColumn += ";" + "ZNCOMHDM.COMBO_NAME4";

						_XEventArgs.Data["LOOKUP_DATA"] = _UID02605AV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = lColumn;

						_UID02605AV.ZZPanels["UID02605A", "lookup"] = _UID02605AV.ZZLookup;
						_UID02605AV.ZZPanels["UID02605A", "column"] = "ZZLOOKUP_ANY_COLUMN";
					}
				}
				else
				{
					// When no option is chosen, search by COMBO_CODE alone and remember that as
					// the column.
					_XEventArgs.Data["LOOKUP_DATA"] = _UID02605AV.ZZLookup;
					_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "COMBO_CODE";

					_UID02605AV.ZZPanels["UID02605A", "lookup"] = _UID02605AV.ZZLookup;
					_UID02605AV.ZZPanels["UID02605A", "column"] = "COMBO_CODE";
				}
			}
			else if (cDefined_Code == "PICKUP")
			{
				// PICKUP reads the chosen row's key from ZZEventOpts as '|'-separated name=value
				// pairs with Base64 decoding switched on, and keeps only COMBO_CODE.
				Spliter lSpls = new Spliter(_UID02605AV.ZZEventOpts);

				lSpls.Separator		= '|';
				lSpls.Separatorb	= '=';
				lSpls.DecodeBase64	= true;

				lSpls.Split();

				objDat.COMBO_CODE = lSpls["COMBO_CODE"];
			}
			else if (cDefined_Code == "ACTIVETAB")
			{
				// ACTIVETAB restores the lookup text, option, stage, view status and record key
				// from the values kept in ZZPanels for this screen.
				_UID02605AV.ZZLookup = _UID02605AV.ZZPanels["UID02605A", "lookup"];
				_UID02605AV.ZZWebOption = _UID02605AV.ZZPanels["UID02605A", "column"];
				_UID02605AV.ZZEventStage = _UID02605AV.ZZPanels["UID02605A", "stage"];

				oWebWxfPanel.VIEW_STATUS = _UID02605AV.ZZPanels.getVContexts("UID02605A", "view_status");

				objDat.COMBO_CODE = _UID02605AV.ZZPanels["UID02605A", "XCOMBO_CODE"];
			}

			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE1 ");

			// Any other code, such as the "NEXT" passed by OnDelete, skips the branches above and
			// retrieves with the entity as it stands.
			UID02605AE objNew = _UID02605AM.Retrieves(_XEventArgs, objDat);
			
			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + objNew.DATA_STATUS_CODE);

			foreach(LogisticException lExcept in objNew.Exceptions)
			{
				ZZTrace.Debug(	ZFILE_NAME,"...123456...Exceptions "	+
								lExcept.Name						+
								" - "								+
								lExcept.Logistic					+
								" - "								+
								lExcept.Refx);
			}

			ZZTrace.Debug(	ZFILE_NAME,"...123456...Count "	+
								objNew.Exceptions.Count);

			ZZTrace.Debug(	ZFILE_NAME, objNew.COMBO_CODE);

			// Both branches apply the same rule. The view takes the new entity and the event's
			// status and stage only when the result is "Verified"; otherwise the previous entity
			// stays.
			if (cDefined_Code == "LOOKUP")
			{
				if (objNew.DATA_STATUS_CODE == "Verified")
				{
					_UID02605AV.Entity = objNew;

					_UID02605AV.ZZVIEW_STATUS_CODE = _UID02605AV.ZZEventStatus;
					_UID02605AV.ZZVIEW_STAGEU_CODE = _UID02605AV.ZZEventStage;
				}
			}
			else
			{
				if (objNew.DATA_STATUS_CODE == "Verified")
				{
					_UID02605AV.Entity = objNew;

					_UID02605AV.ZZVIEW_STATUS_CODE = _UID02605AV.ZZEventStatus;
					_UID02605AV.ZZVIEW_STAGEU_CODE = _UID02605AV.ZZEventStage;
				}
			}
				
			// This runs whatever the status and replaces the view's exceptions with the retrieve's
			// list.
			_UID02605AV.Exceptions = objNew.Exceptions;
		}	
		#endregion
		#region OnDefault
		public override void OnDefault()
		{
			UID02605AE objNew = _UID02605AM.Default(_UID02605AV.Entity);

			// No exceptions means success: commit, then show the defaulted entity. Otherwise
			// nothing is committed and the view keeps its old entity.
			if (objNew.Exceptions.Count == 0)
			{
				Trans.Commit();

				_UID02605AV.Entity = objNew;

				_UID02605AV.ZZVIEW_STATUS_CODE = _UID02605AV.ZZEventStatus;
				_UID02605AV.ZZVIEW_STAGEU_CODE = _UID02605AV.ZZEventStage;
			}
				
			_UID02605AV.Exceptions = objNew.Exceptions;
		}
		#endregion
		#region OnUpdate
		public override void OnUpdate()
		{
			UID02605AE objNew = _UID02605AM.Update(_UID02605AV.Entity);

			ZZTrace.Debug(	ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + objNew.DATA_STATUS_CODE);

			foreach(LogisticException lExcept in objNew.Exceptions)
			{
				ZZTrace.Debug(	ZFILE_NAME,"...123456...Exceptions "	+
								lExcept.Name						+
								" - "								+
								lExcept.Logistic					+
								" - "								+
								lExcept.Refx);
			}

			ZZTrace.Debug(	ZFILE_NAME,"...123456...Count "	+
								objNew.Exceptions.Count);

			// Uses the same rule as OnDefault: commit and adopt the entity only when the update
			// returned no exceptions.
			if (objNew.Exceptions.Count == 0)
			{
				Trans.Commit();

				_UID02605AV.Entity = objNew;

				_UID02605AV.ZZVIEW_STATUS_CODE = _UID02605AV.ZZEventStatus;
				_UID02605AV.ZZVIEW_STAGEU_CODE = _UID02605AV.ZZEventStage;
			}
				
			_UID02605AV.Exceptions = objNew.Exceptions;
		}
		#endregion
		#region OnAddNew
		public override void OnAddNew()
		{
			UID02605AE objNew = _UID02605AM.AddNew(_UID02605AV.Entity);

			ZZTrace.Debug(	ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + objNew.DATA_STATUS_CODE);

			foreach(LogisticException lExcept in objNew.Exceptions)
			{
				ZZTrace.Debug(	ZFILE_NAME,"...123456...Exceptions "	+
								lExcept.Name						+
								" - "								+
								lExcept.Logistic					+
								" - "								+
								lExcept.Refx);
			}

			ZZTrace.Debug(	ZFILE_NAME,"...123456...Count "	+
								objNew.Exceptions.Count);

			// Commit and adopt the new record only when the add returned no exceptions.
			if (objNew.Exceptions.Count == 0)
			{
				Trans.Commit();

				_UID02605AV.Entity = objNew;

				_UID02605AV.ZZVIEW_STATUS_CODE = _UID02605AV.ZZEventStatus;
				_UID02605AV.ZZVIEW_STAGEU_CODE = _UID02605AV.ZZEventStage;
			}
				
			_UID02605AV.Exceptions = objNew.Exceptions;
		}
		#endregion
		#region OnDelete
		public override void OnDelete()
		{
			UID02605AE objNew = _UID02605AM.Delete(_UID02605AV.Entity);

			if (objNew.Exceptions.Count == 0)
			{
				Trans.Commit();

				// After the committed delete, retrieve with the "NEXT" code to load another
				// record. If that result is not "Verified", the deleted entity remains in the
				// view.
				this.OnRetrieve("NEXT");

				_UID02605AV.ZZVIEW_STATUS_CODE = _UID02605AV.ZZEventStatus;
				_UID02605AV.ZZVIEW_STAGEU_CODE = _UID02605AV.ZZEventStage;
			}
				
			// This replaces any exceptions the NEXT retrieve set with the delete's own list.
			_UID02605AV.Exceptions = objNew.Exceptions;
		}
		#endregion
		#region OnUserDef
		/// <summary>
		/// Fills _XEventArgs with the action, the defined code, the current view status and this
		/// screen's sender name, then lets the model act. Unlike the add, update, delete and
		/// default handlers, it calls no Commit.
		/// </summary>
		public override void OnUserDef(string cAction_Code, string cDefined_Code)
		{
			_XEventArgs.UDEF_CODE = cDefined_Code;
			_XEventArgs.Events    = cAction_Code;
			_XEventArgs.STATUS_CODE	= _UID02605AV.ZZVIEW_STATUS_CODE;
			_XEventArgs.Sender	= "UID02605A";

			UID02605AE objNew = _UID02605AM.UserDefine(_XEventArgs, _UID02605AV.Entity);

			if (objNew.Exceptions.Count == 0)
			{
				_UID02605AV.Entity = objNew;

				_UID02605AV.ZZVIEW_STATUS_CODE = _UID02605AV.ZZEventStatus;
				_UID02605AV.ZZVIEW_STAGEU_CODE = _UID02605AV.ZZEventStage;

				ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
			}
				
			_UID02605AV.Exceptions = objNew.Exceptions;
		}
		#endregion

		/// <summary>
		/// On Process.
		/// </summary>
		#region Process()
		public override void Process()
		{
			try
			{
				// Each request gets a new writable transaction on the DbName that OnInit copied
				// from view state, so OnInit must run before Process. The model receives the
				// transaction and is initialized before base.Process runs.
				Trans = new StreamContext(	DbName		);
				Trans.Writeable = true;

				_UID02605AM.Trans = Trans;

				_UID02605AM.ZZLiveBlock = _UID02605AV.ZZLiveBlock;
				
				_UID02605AM.Initialize();
				

				base.Process();

				ZZTrace.Debug(ZFILE_NAME, "Process");

			}
			catch(LogisticException ex)
			{
				// Business exceptions are shown to the user as they are.
				_UID02605AV.Exceptions.Add(ex);

				ZZTrace.Error(ZFILE_NAME, ex);

				// Rollback has its own try, so a failing rollback is logged without replacing the
				// exception already recorded.
				try
				{
					Trans.RollBack();
				}
				catch(Exception exx)
				{
					ZZTrace.Error(ZFILE_NAME, exx);
				}
			}
			catch(Exception ex)
			{
				// Any other exception is shown by its message, so a failed request is not taken
				// for a success.
				_UID02605AV.Exceptions.Add(new LogisticException("UID02605A", ex.Message, ""));

				ZZTrace.Error(ZFILE_NAME, ex);

				try
				{
					Trans.RollBack();
				}
				catch(Exception exx)
				{
					ZZTrace.Error(ZFILE_NAME, exx);
				}
			}
			finally
			{
				// Closes the transaction on every path: after a commit, after a rollback, or after
				// neither.
				Trans.Close();
				
				ZZTrace.Debug(ZFILE_NAME, "Finally");
			}
		}
		#endregion

		/// <summary>
		/// On Init.
		/// </summary>
		/// <param name="objHttpContext">HttpContext Object.</param>
		#region OnInit()
		public override void OnInit(HttpContext objHttpContext)
		{			
			// The view must load first, because DbName, the event args, the view status and the
			// logon id are all copied from it; setValue runs last.
			_UID02605AV.OnInit(objHttpContext);

			DbName				= _UID02605AV.DbName		;
			ZZEventArgs			= _UID02605AV.ZZEventArgs	;
			ZZVIEW_STATUS_CODE	= _UID02605AV.ZZVIEW_STATUS_CODE;

			_UID02605AM.ZZLOGON_ID		= _UID02605AV.ZZLOGON_ID	;

			_UID02605AV.setValue();
		}
		#endregion

		/// <summary>
		/// On Render
		/// </summary>
		/// <param name="objTextWriter">HtmlTextWriter Object.</param>
		#region OnRender()
		public override void Render(HtmlTextWriter objTextWriter)
		{			
			// getValue pairs with the setValue call in OnInit and runs before the view renders.
			_UID02605AV.getValue();
			_UID02605AV.Render(objTextWriter);
		}
		#endregion
	
	}
}
