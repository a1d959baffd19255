/*
 * Builds and renders a web page for records that hold a code and up to four names, backed by a
 * UID02605AE entity, a single-record form and a paged grid. OnInit must run first: it reads
 * per-request values from the shared XStatus and opens the StreamContext that every helper
 * receives as Trans. It then registers the form fields, custom fields, lookup options and grid
 * with the Window. setValue copies the posted text box contents into the entity, and getValue
 * copies the entity back into the controls and panels. Render adds toolbars, turns the chosen
 * lookup column and text into a grid filter, writes the view status back to XStatus and has the
 * Window emit the HTML.
 */
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Dot.StreamObject;

namespace  Ixlelin.UserPanel {

    /// <summary>
    /// Holds one page's state for one request. Callers call OnInit with the current HttpContext
    /// before setValue, getValue or Render, because Trans, oXForm and the grid panel are set up
    /// only there.
    /// </summary>
    public class UID02605AV {
        /// <summary>
        /// Tag passed to the ZZTrace calls in OnInit and Render.
        /// </summary>
        private const string ZFILE_NAME = "UID02605AV";
        /// <summary>
        /// Edition code handed to the grid panel as ZZMUKI_EDITION in OnInit.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";

        #region Private Members
        private string _ATVT_CODE = "";
        /// <summary>
        /// Screen code used for captions, panels, buttons and the permission check. OnInit assigns
        /// the same value again, and several calls below use the literal UID02605A instead of this
        /// field, so a change to the code has to be made in each of those places.
        /// </summary>
        private string UID_CODE = "UID02605A";
        /// <summary>
        /// Replaced in OnInit by the panels that dbTab creates for UID_CODE; getValue and Render
        /// write named values into whatever instance is held here.
        /// </summary>
        private Ixlelin.Framework.UI.WebPanels objWebPanels = new WebPanels();
        private Ixlelin.Framework.UI.XForm oXForm;
        private string _DbName = "";
        /// <summary>
        /// Page-level status exposed by the DATA_STATUS_CODE property, starting as NONE. Render
        /// passes the entity's DATA_STATUS_CODE to the toolbars, not this field.
        /// </summary>
        private string _DATA_STATUS_CODE = "NONE";
        private Ixlelin.Framework.Business.XEventArgs objXEventArgs = new Ixlelin.Framework.Business.XEventArgs();
        private Ixlelin.Framework.ZZDocsPermission _DocsPermission = new Ixlelin.Framework.ZZDocsPermission();

        /// <summary>
        /// Per-request key/value store, initialized in OnInit from the HttpContext. OnInit reads
        /// the event and view values from it, Render writes the view status and stage back under
        /// the same keys, and the Window receives it as WindowsStatus.
        /// </summary>
        private Ixlelin.Framework.UI.XStatus _STATUS_DATA = new XStatus();
        /// <summary>
        /// Search box; its Text, exposed as ZZLookup, is the value Render matches in the grid
        /// filter.
        /// </summary>
        private Ixlelin.Framework.UI.WebLookup _WebLookup = new WebLookup();
        /// <summary>
        /// Column chooser for the search. OnInit fills it with column keys and captions, and its
        /// Text, exposed as ZZWebOption, picks the column or columns that Render filters on.
        /// </summary>
        private Ixlelin.Framework.UI.WebOption _WebOption = new WebOption();
        private string _LOGON_LANG = "";
        private Ixlelin.Framework.UI.Window oWindow = new Ixlelin.Framework.UI.Window();
        private string _ZZLiveBlock = "";
        private string _ZZEventOpts = "";
        /// <summary>
        /// Replaced in Render by the dbToolbar result before being added to the Window.
        /// </summary>
        private Ixlelin.Framework.UI.WebBTNS objWebBTNS = new WebBTNS();
        private string _ZZVIEW_STATUS_CODE = "";
        private string _ZZVIEW_STAGEU_CODE = "";
        private string _ZZEventStatus = "";
        private string _ZZEventStage = "";
        private string _ZZEventArgs = "";
        private Ixlelin.Framework.UI.WebCellsPanel _WebCellsPanel = new Ixlelin.Framework.UI.WebCellsPanel();
        private string _ZZLOGON_ID = "";
#region "Web From Defined"

/// <summary>
/// Read-only captions for the security codes, audit stamps, security right and stage. OnInit names
/// them and registers them through AuthObject only when the user passes the SECURITY_CODE check,
/// while getValue sets their text either way.
/// </summary>
private Ixlelin.Framework.UI.WebCaption objZNCOMHDM_USECURITY_CODE1 = new Ixlelin.Framework.UI.WebCaption();
private Ixlelin.Framework.UI.WebCaption objZNCOMHDM_USECURITY_CODE2 = new Ixlelin.Framework.UI.WebCaption();
private Ixlelin.Framework.UI.WebCaption objZNCOMHDM_USECURITY_CODE3 = new Ixlelin.Framework.UI.WebCaption();
private Ixlelin.Framework.UI.WebCaption objZNCOMHDM_USECURITY_CODE4 = new Ixlelin.Framework.UI.WebCaption();
private Ixlelin.Framework.UI.WebCaption objZNCOMHDM_USECURITY_CODE5 = new Ixlelin.Framework.UI.WebCaption();
private Ixlelin.Framework.UI.WebCaption objZNCOMHDM_USECURITY_CODE6 = new Ixlelin.Framework.UI.WebCaption();
private Ixlelin.Framework.UI.WebCaption objZNCOMHDM_UZADD_DATE = new Ixlelin.Framework.UI.WebCaption();
private Ixlelin.Framework.UI.WebCaption objZNCOMHDM_UZADD_USER = new Ixlelin.Framework.UI.WebCaption();
private Ixlelin.Framework.UI.WebCaption objZNCOMHDM_UZCHG_DATE = new Ixlelin.Framework.UI.WebCaption();
private Ixlelin.Framework.UI.WebCaption objZNCOMHDM_UZCHG_USER = new Ixlelin.Framework.UI.WebCaption();
private Ixlelin.Framework.UI.WebCaption objZNCOMHDM_USECURITY_RIGHT = new Ixlelin.Framework.UI.WebCaption();
private Ixlelin.Framework.UI.WebCaption objZNCOMHDM_USTAGE_CODE = new Ixlelin.Framework.UI.WebCaption();
/// <summary>
/// Hidden box that OnInit always registers with the form, whatever the permission check returns.
/// </summary>
private Ixlelin.Framework.UI.WebHideBox objDATA_VFS_UXDIR_CODE = new Ixlelin.Framework.UI.WebHideBox();
/// <summary>
/// Caption registered through AuthObject with the fixed text UID02605A, outside the permission
/// block.
/// </summary>
private Ixlelin.Framework.UI.WebCaption objZNCOMHDM_XUID_CODE = new Ixlelin.Framework.UI.WebCaption();
#endregion

        /// <summary>
        /// Public so the caller can add errors; Render hands this same list to the Window just
        /// before rendering.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();
        /// <summary>
        /// One control per custom field row read in OnInit, kept in the order ZZCDF returns the
        /// rows.
        /// </summary>
        private List<Ixlelin.Framework.Business.AComponent> _ZZCDFElect = new List<Ixlelin.Framework.Business.AComponent>();
        /// <summary>
        /// Created in OnInit from DbName and shared by every framework helper; it stays null until
        /// OnInit runs.
        /// </summary>
        private Dot.StreamObject.StreamContext Trans;
        private Ixlelin.Framework.Util.XConvert _Convert = new Ixlelin.Framework.Util.XConvert();
        private Ixlelin.Framework.ZZCaptions _Captions = new Ixlelin.Framework.ZZCaptions();        
        /// <summary>
        /// Record the page shows, exposed through Entity. setValue fills it from the controls,
        /// getValue reads it back, and Render uses its DATA_STATUS_CODE and PK_DATA.
        /// </summary>
        private UID02605AE _UID02605AEntity = new UID02605AE();

#region "Web From Defined"

        /// <summary>
        /// The five editable boxes are the source for setValue and the target of getValue; their
        /// lengths, compulsory flags and edit modes are set in OnInit.
        /// </summary>
        private Ixlelin.Framework.UI.WebTextBox objZNCOMHDM_COMBO_CODE = new Ixlelin.Framework.UI.WebTextBox();//組合代碼
        private Ixlelin.Framework.UI.WebTextBox objZNCOMHDM_COMBO_NAME1 = new Ixlelin.Framework.UI.WebTextBox();//組合名稱(1)
        private Ixlelin.Framework.UI.WebTextBox objZNCOMHDM_COMBO_NAME2 = new Ixlelin.Framework.UI.WebTextBox();//組合名稱(2)
        private Ixlelin.Framework.UI.WebTextBox objZNCOMHDM_COMBO_NAME3 = new Ixlelin.Framework.UI.WebTextBox();//組合名稱(3)
        private Ixlelin.Framework.UI.WebTextBox objZNCOMHDM_COMBO_NAME4 = new Ixlelin.Framework.UI.WebTextBox();//組合名稱(4)
#endregion
        #endregion
        //Public Members
        public UID02605AV()
        {
        }

        #region "服務器事件處理。"

        /// <summary>
        /// Copies the text of the five editable boxes into the entity through XConvert. The boxes
        /// must already hold the posted values, and OnInit must have initialized _STATUS_DATA,
        /// because the IsPostBack key is read from it.
        /// </summary>
        public void setValue()
        {
#region "Setting Entity"
          _UID02605AEntity.COMBO_CODE = _Convert.ToString(this.objZNCOMHDM_COMBO_CODE.Text);
         // When IsPostBack is empty and the request carries a non-empty lnk_ZNCOMHDM_COMBO_CODE,
         // that value replaces the code taken from the box. For example,
         // lnk_ZNCOMHDM_COMBO_CODE=A01 gives COMBO_CODE A01 even if the box is empty; an empty
         // request value keeps the box text.
         if (_STATUS_DATA["IsPostBack"] == "")
         {
		           if (ZZGeneral.XRequest("lnk_ZNCOMHDM_COMBO_CODE") != "")
		           {
			           _UID02605AEntity.COMBO_CODE=ZZGeneral.XRequest("lnk_ZNCOMHDM_COMBO_CODE");
		           }
         }
          _UID02605AEntity.COMBO_NAME1 = _Convert.ToString(this.objZNCOMHDM_COMBO_NAME1.Text);
          _UID02605AEntity.COMBO_NAME2 = _Convert.ToString(this.objZNCOMHDM_COMBO_NAME2.Text);
          _UID02605AEntity.COMBO_NAME3 = _Convert.ToString(this.objZNCOMHDM_COMBO_NAME3.Text);
          _UID02605AEntity.COMBO_NAME4 = _Convert.ToString(this.objZNCOMHDM_COMBO_NAME4.Text);
#endregion
        }

        /// <summary>
        /// Pushes the entity into the page. The code also goes into the panel value XCOMBO_CODE,
        /// the five editable values pass through XConvert, and the captions are assigned directly,
        /// with USECURITY_RIGHT formatted by ToString. The stage caption is set in Render, not
        /// here.
        /// </summary>
        public void getValue()
        {
#region "Getting Entity"

            objWebPanels["UID02605A", "XCOMBO_CODE"]=_Convert.ToString(_UID02605AEntity.COMBO_CODE);
            this.objZNCOMHDM_COMBO_CODE.Text = _Convert.ToString(_UID02605AEntity.COMBO_CODE);
            this.objZNCOMHDM_COMBO_NAME1.Text = _Convert.ToString(_UID02605AEntity.COMBO_NAME1);
            this.objZNCOMHDM_COMBO_NAME2.Text = _Convert.ToString(_UID02605AEntity.COMBO_NAME2);
            this.objZNCOMHDM_COMBO_NAME3.Text = _Convert.ToString(_UID02605AEntity.COMBO_NAME3);
            this.objZNCOMHDM_COMBO_NAME4.Text = _Convert.ToString(_UID02605AEntity.COMBO_NAME4);
            this.objZNCOMHDM_USECURITY_CODE1.Text = _UID02605AEntity.USECURITY_CODE1;
            this.objZNCOMHDM_USECURITY_CODE2.Text = _UID02605AEntity.USECURITY_CODE2;
            this.objZNCOMHDM_USECURITY_CODE3.Text = _UID02605AEntity.USECURITY_CODE3;
            this.objZNCOMHDM_USECURITY_CODE4.Text = _UID02605AEntity.USECURITY_CODE4;
            this.objZNCOMHDM_USECURITY_CODE5.Text = _UID02605AEntity.USECURITY_CODE5;
            this.objZNCOMHDM_USECURITY_CODE6.Text = _UID02605AEntity.USECURITY_CODE6;
            this.objZNCOMHDM_USECURITY_RIGHT.Text = _UID02605AEntity.USECURITY_RIGHT.ToString();
            this.objZNCOMHDM_UZADD_DATE.Text = _UID02605AEntity.UZADD_DATE;
            this.objZNCOMHDM_UZADD_USER.Text = _UID02605AEntity.UZADD_USER;
            this.objZNCOMHDM_UZCHG_DATE.Text = _UID02605AEntity.UZCHG_DATE;
            this.objZNCOMHDM_UZCHG_USER.Text = _UID02605AEntity.UZCHG_USER;
#endregion
        }

        /// <summary>
        /// Sets up the page for one request in dependency order. Status values, Trans and logon
        /// data come first, because captions, panels, lookup, form, custom fields and grid all
        /// receive Trans or the logon values. oWindow.OnInit comes last, after every form, lookup
        /// and panel has been added to it.
        /// </summary>
        public void OnInit(System.Web.HttpContext objHttpContext)
        {
	        UID_CODE = "UID02605A";
	        // DbName is overwritten here, so a value set through the property before OnInit is
	        // discarded.
	        DbName = ZZGeneral.DbName();
	        // The status store must be initialized from the context before any of the key reads
	        // and writes below.
	        this._STATUS_DATA.OnInit(objHttpContext);
	        _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
	        _STATUS_DATA["ZZUSQL_CODE"] = "QID02605A";
	        // Copies the event and view values into the properties. Render later writes
	        // ZZVIEW_STATUS_CODE and ZZVIEW_STAGEU_CODE back under the same keys.
	        ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
	        ZZLiveBlock=_STATUS_DATA["ZZLiveBlock"];
	        LOGON_LANG=_STATUS_DATA["LOGON_LANG"];
	        ZZEventStatus=_STATUS_DATA["ZZEventStatus"];
	        ZZEventStage=_STATUS_DATA["ZZEventStage"];
	        ZZEventArgs=_STATUS_DATA["ZZEventArgs"];
	        ZZVIEW_STATUS_CODE=_STATUS_DATA["ZZVIEW_STATUS_CODE"];
	        ZZVIEW_STAGEU_CODE=_STATUS_DATA["ZZVIEW_STAGEU_CODE"];
	        // Created only once DbName is known; every helper below is given this same context.
	        Trans=new StreamContext(DbName);
	        ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
	        Ixlelin.Framework.XLiveManagement objLiveManagement = XLiveManagement.getInstance();
	        objLiveManagement.DbName = DbName;
	        // The logon id comes from the live block named by ZZLiveBlock and is used by the
	        // SECURITY_CODE permission check further down.
	        ZZLOGON_ID = objLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
	        // A language from the status store takes precedence; the live block's LOGON_LANG is
	        // used only when the status value is empty.
	        if (LOGON_LANG == ""){
		         LOGON_LANG = objLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
	        }
            _Convert.ZZLiveBlock=ZZLiveBlock;
            _Convert.Trans=Trans;
            // A new ZZCaptions replaces the initializer's instance so that it carries DbName.
            // LoadCaption below must run before any Caption lookup.
            _Captions=new ZZCaptions();
            _Captions.DbName=DbName;
	        _DocsPermission.Trans=Trans;
	        // Panels are created for UID_CODE and then replace objWebPanels, so getValue and
	        // Render write into the same panels the Window shows.
	        Ixlelin.Framework.UI.dbTab objdbTab = new Ixlelin.Framework.UI.dbTab();
	        objdbTab.UID_CODE=UID_CODE;
	        objdbTab.Trans=Trans;
	        objdbTab.Create();
        	objWebPanels=objdbTab.Panels;
	        oWindow.AddPanels(objWebPanels);
	        oWindow.Trans=Trans;
	        oWindow.ZZLiveBlock=ZZLiveBlock;
	        oWindow.LOGON_LANG=LOGON_LANG;
    	 	 
	        // ZZSetting receives Trans before getBoolean reads ZZLOOKUP_ANY_COLUMN.
	        Ixlelin.Framework.ZZSetting objZZSetting = new Ixlelin.Framework.ZZSetting();
	        objZZSetting.Trans = Trans;	 	 	 	 	    
	        _Captions.LoadCaption();
        	
	        this._WebOption.Name = "Txt_Quick_Field";
	        this._WebOption.STATUS_CODE = "VIEW";
	        this._WebOption.VIEW_STATUS_CODE = "VIEW";
	        // When the setting is true, an all-columns entry is added ahead of the per-column
	        // entries, and the option's STATUS_CODE and VIEW_STAGEU_CODE become HIDDEN. Otherwise
	        // they stay VIEW and only the five columns are offered.
	        Boolean bZZLOOKUP_ANY_COLUMN = objZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES"); //查詢全部合併柵格欄位
	        if (bZZLOOKUP_ANY_COLUMN){
		         this._WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE,"lbl_ZZLOOKUP_ANY_COLUMN"));
		         this._WebOption.STATUS_CODE = "HIDDEN";
		         this._WebOption.VIEW_STAGEU_CODE = "HIDDEN";
	        }
        	
	        // Option keys are table-qualified column names. Render passes a chosen key unchanged
	        // to AddXWhereClause, and the same five keys make up its all-columns list.
	        this._WebOption.Add("ZNCOMHDM.COMBO_CODE", _Captions.Caption(UID_CODE,"lbl_COMBO_CODE"));
	        this._WebOption.Add("ZNCOMHDM.COMBO_NAME1", _Captions.Caption(UID_CODE,"lbl_COMBO_NAME1"));
	        this._WebOption.Add("ZNCOMHDM.COMBO_NAME2", _Captions.Caption(UID_CODE,"lbl_COMBO_NAME2"));
	        this._WebOption.Add("ZNCOMHDM.COMBO_NAME3", _Captions.Caption(UID_CODE,"lbl_COMBO_NAME3"));
	        this._WebOption.Add("ZNCOMHDM.COMBO_NAME4", _Captions.Caption(UID_CODE,"lbl_COMBO_NAME4"));

	        // The lookup uses its own query code QDD02605A together with the option list built
	        // above.
	        this._WebLookup.UGET_CODE = "QDD02605A";
	        this._WebLookup.Trans=Trans;
	        this._WebLookup.DbName = DbName;
	        this._WebLookup.XWebOption =_WebOption;
	        oWindow.AddLookUp(_WebLookup);
        	 
	        Ixlelin.Framework.XOption objXOption = new Ixlelin.Framework.XOption();
	        objXOption.UID_CODE = UID_CODE;
	        objXOption.Trans = Trans;		
	        // XDepend is processed at the end of OnInit, after all fields are registered, and its
	        // Depends are passed to the form.
	        Ixlelin.Framework.XDepend objXDepend = new Ixlelin.Framework.XDepend();
	        objXDepend.UID_CODE = UID_CODE;
	        objXDepend.Trans = Trans;
        	
	        // ZZCDF supplies the custom field definitions that are turned into controls after the
	        // standard fields.
	        Ixlelin.Framework.ZZCDF objZZCDF = new Ixlelin.Framework.ZZCDF();
	        objZZCDF.UID_CODE = UID_CODE;
	        objZZCDF.Trans = Trans;
        	        	        
	        // Form for the single record. AddObject registers editable controls, and AuthObject
	        // registers the permission-controlled captions.
	        oXForm=new Ixlelin.Framework.UI.XForm();
	        oXForm.UID_CODE=UID_CODE;
	        oXForm.DbName=DbName;
	        // The code box takes 12 characters, is compulsory, and its STATUS_CODE lists only
	        // ADDNEW, while the name boxes list ADDNEW,UPDATE.
	        this.objZNCOMHDM_COMBO_CODE.Name = "Txt_ZNCOMHDM_COMBO_CODE";
	        this.objZNCOMHDM_COMBO_CODE.OnBlurEvents="";
	        this.objZNCOMHDM_COMBO_CODE.Length = 12;
	        this.objZNCOMHDM_COMBO_CODE.Height = 0;
	        this.objZNCOMHDM_COMBO_CODE.Decimal_Point = 0;
	        this.objZNCOMHDM_COMBO_CODE.STATUS_CODE="ADDNEW";
	        this.objZNCOMHDM_COMBO_CODE.Compulsory = true;
	        this.objZNCOMHDM_COMBO_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_COMBO_CODE");
	        this.objZNCOMHDM_COMBO_CODE.COLSPAN = 1;
	        this.objZNCOMHDM_COMBO_CODE.ROWSPAN = 1;
	        // Standard fields step by 1000 from 102000 to 106000. The hidden directory box uses
	        // 102002, and custom fields take their ORDINAL as Index.
	        this.objZNCOMHDM_COMBO_CODE.Index = 102000;
	        this.objZNCOMHDM_COMBO_CODE.NEW_LINE = true;
	        this.objZNCOMHDM_COMBO_CODE.NEW_CELL = true;
	        this.objZNCOMHDM_COMBO_CODE.LINE_REVEAL = false;
	        oXForm.AddObject(this.objZNCOMHDM_COMBO_CODE);
	        // The first name is compulsory with 40 characters; names 2 to 4 below are optional
	        // with the same length.
	        this.objZNCOMHDM_COMBO_NAME1.Name = "Txt_ZNCOMHDM_COMBO_NAME1";
	        this.objZNCOMHDM_COMBO_NAME1.OnBlurEvents="";
	        this.objZNCOMHDM_COMBO_NAME1.Length = 40;
	        this.objZNCOMHDM_COMBO_NAME1.Height = 0;
	        this.objZNCOMHDM_COMBO_NAME1.Decimal_Point = 0;
	        this.objZNCOMHDM_COMBO_NAME1.STATUS_CODE="ADDNEW,UPDATE";
	        this.objZNCOMHDM_COMBO_NAME1.Compulsory = true;
	        this.objZNCOMHDM_COMBO_NAME1.Caption = _Captions.Caption(UID_CODE,"lbl_COMBO_NAME1");
	        this.objZNCOMHDM_COMBO_NAME1.COLSPAN = 1;
	        this.objZNCOMHDM_COMBO_NAME1.ROWSPAN = 1;
	        this.objZNCOMHDM_COMBO_NAME1.Index = 103000;
	        this.objZNCOMHDM_COMBO_NAME1.NEW_LINE = true;
	        this.objZNCOMHDM_COMBO_NAME1.NEW_CELL = true;
	        this.objZNCOMHDM_COMBO_NAME1.LINE_REVEAL = false;
	        oXForm.AddObject(this.objZNCOMHDM_COMBO_NAME1);
	        this.objZNCOMHDM_COMBO_NAME2.Name = "Txt_ZNCOMHDM_COMBO_NAME2";
	        this.objZNCOMHDM_COMBO_NAME2.OnBlurEvents="";
	        this.objZNCOMHDM_COMBO_NAME2.Length = 40;
	        this.objZNCOMHDM_COMBO_NAME2.Height = 0;
	        this.objZNCOMHDM_COMBO_NAME2.Decimal_Point = 0;
	        this.objZNCOMHDM_COMBO_NAME2.STATUS_CODE="ADDNEW,UPDATE";
	        this.objZNCOMHDM_COMBO_NAME2.Compulsory = false;
	        this.objZNCOMHDM_COMBO_NAME2.Caption = _Captions.Caption(UID_CODE,"lbl_COMBO_NAME2");
	        this.objZNCOMHDM_COMBO_NAME2.COLSPAN = 1;
	        this.objZNCOMHDM_COMBO_NAME2.ROWSPAN = 1;
	        this.objZNCOMHDM_COMBO_NAME2.Index = 104000;
	        this.objZNCOMHDM_COMBO_NAME2.NEW_LINE = true;
	        this.objZNCOMHDM_COMBO_NAME2.NEW_CELL = true;
	        this.objZNCOMHDM_COMBO_NAME2.LINE_REVEAL = false;
	        oXForm.AddObject(this.objZNCOMHDM_COMBO_NAME2);
	        this.objZNCOMHDM_COMBO_NAME3.Name = "Txt_ZNCOMHDM_COMBO_NAME3";
	        this.objZNCOMHDM_COMBO_NAME3.OnBlurEvents="";
	        this.objZNCOMHDM_COMBO_NAME3.Length = 40;
	        this.objZNCOMHDM_COMBO_NAME3.Height = 0;
	        this.objZNCOMHDM_COMBO_NAME3.Decimal_Point = 0;
	        this.objZNCOMHDM_COMBO_NAME3.STATUS_CODE="ADDNEW,UPDATE";
	        this.objZNCOMHDM_COMBO_NAME3.Compulsory = false;
	        this.objZNCOMHDM_COMBO_NAME3.Caption = _Captions.Caption(UID_CODE,"lbl_COMBO_NAME3");
	        this.objZNCOMHDM_COMBO_NAME3.COLSPAN = 1;
	        this.objZNCOMHDM_COMBO_NAME3.ROWSPAN = 1;
	        this.objZNCOMHDM_COMBO_NAME3.Index = 105000;
	        this.objZNCOMHDM_COMBO_NAME3.NEW_LINE = true;
	        this.objZNCOMHDM_COMBO_NAME3.NEW_CELL = true;
	        this.objZNCOMHDM_COMBO_NAME3.LINE_REVEAL = false;
	        oXForm.AddObject(this.objZNCOMHDM_COMBO_NAME3);
	        this.objZNCOMHDM_COMBO_NAME4.Name = "Txt_ZNCOMHDM_COMBO_NAME4";
	        this.objZNCOMHDM_COMBO_NAME4.OnBlurEvents="";
	        this.objZNCOMHDM_COMBO_NAME4.Length = 40;
	        this.objZNCOMHDM_COMBO_NAME4.Height = 0;
	        this.objZNCOMHDM_COMBO_NAME4.Decimal_Point = 0;
	        this.objZNCOMHDM_COMBO_NAME4.STATUS_CODE="ADDNEW,UPDATE";
	        this.objZNCOMHDM_COMBO_NAME4.Compulsory = false;
	        this.objZNCOMHDM_COMBO_NAME4.Caption = _Captions.Caption(UID_CODE,"lbl_COMBO_NAME4");
	        this.objZNCOMHDM_COMBO_NAME4.COLSPAN = 1;
	        this.objZNCOMHDM_COMBO_NAME4.ROWSPAN = 1;
	        this.objZNCOMHDM_COMBO_NAME4.Index = 106000;
	        this.objZNCOMHDM_COMBO_NAME4.NEW_LINE = true;
	        this.objZNCOMHDM_COMBO_NAME4.NEW_CELL = true;
	        this.objZNCOMHDM_COMBO_NAME4.LINE_REVEAL = false;
	        oXForm.AddObject(this.objZNCOMHDM_COMBO_NAME4);
    	
            // Process must load ZZCDFS before the loop reads it.
            objZZCDF.Process();
            foreach(Dot.StreamObject.VContexts oz in objZZCDF.ZZCDFS){
	             // The control type follows CDF_TP_CODE: D gives a date box, L a check box and N a
	             // float box. Any other value, including empty, gives a text box.
	             if (oz.getValue("CDF_TP_CODE") == "D"){     
		              this._ZZCDFElect.Add(new Ixlelin.Framework.UI.WebDateBox());
	             }else if(oz.getValue("CDF_TP_CODE") == "L"){     
		              this._ZZCDFElect.Add(new Ixlelin.Framework.UI.WebCheckBox());
	             }else if(oz.getValue("CDF_TP_CODE") == "N"){     
		              this._ZZCDFElect.Add(new Ixlelin.Framework.UI.WebFloatBox());
	             }else{
		              this._ZZCDFElect.Add(new Ixlelin.Framework.UI.WebTextBox());
	             }       
                // The control just added is always the last element, at Count - 1. Its name is
                // built from the code, so CDF_CODE AMT becomes Txt_CDF_AMT.
                this._ZZCDFElect[this._ZZCDFElect.Count - 1].Name = "Txt_CDF_" + oz.getValue("CDF_CODE");
                this._ZZCDFElect[this._ZZCDFElect.Count - 1].Length = oz.getInteger("CDF_LENGTH");
                this._ZZCDFElect[this._ZZCDFElect.Count - 1].Height = 1;
                this._ZZCDFElect[this._ZZCDFElect.Count - 1].Decimal_Point = oz.getInteger("DECIMAL_POINT");
                this._ZZCDFElect[this._ZZCDFElect.Count - 1].STATUS_CODE = oz.getValue("STATUS_CODE");
                // Compulsory is the inverse of COLUMN_NULLABLE, so a nullable column gives an
                // optional control.
                this._ZZCDFElect[this._ZZCDFElect.Count - 1].Compulsory = ! oz.getBoolean("COLUMN_NULLABLE");
                // A non-empty LABEL_ID is looked up as a caption of this screen; otherwise
                // CDF_NAME01 is used as the caption text as it stands.
                if (oz.getValue("LABEL_ID") != "")
                {
                this._ZZCDFElect[this._ZZCDFElect.Count - 1].Caption = _Captions.Caption(UID_CODE, oz.getValue("LABEL_ID"));
                }
                else
                {
                this._ZZCDFElect[this._ZZCDFElect.Count - 1].Caption = oz.getValue("CDF_NAME01");
                }
                this._ZZCDFElect[this._ZZCDFElect.Count - 1].COLSPAN = 1;
                // ORDINAL becomes Index, which places the custom control on the same Index scale
                // as the standard fields.
                this._ZZCDFElect[this._ZZCDFElect.Count - 1].Index = oz.getInteger("ORDINAL");
                this._ZZCDFElect[this._ZZCDFElect.Count - 1].ROWSPAN = 1;
                this._ZZCDFElect[this._ZZCDFElect.Count - 1].NEW_LINE = true;
                this._ZZCDFElect[this._ZZCDFElect.Count - 1].NEW_CELL = true;
                this._ZZCDFElect[this._ZZCDFElect.Count - 1].LINE_REVEAL = false;
                oXForm.AddObject(this._ZZCDFElect[this._ZZCDFElect.Count - 1]);
            }
	        // The security, stage and audit captions join the form only when the logged-on user
	        // passes the SECURITY_CODE check. If the check fails they are never named or
	        // registered, though getValue and Render still set their text.
	        if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE")){
	        // NEW_LINE is set true on the first caption of each pair (codes 1, 3 and 5, right, add
	        // date, change date). The second caption of a pair is left as constructed, except the
	        // stage caption, which is set false explicitly.
	        this.objZNCOMHDM_USECURITY_CODE1.NEW_LINE = true;
	        this.objZNCOMHDM_USECURITY_CODE1.Name = "Txt_ZNCOMHDM_USECURITY_CODE1";
	        this.objZNCOMHDM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
	        oXForm.AuthObject(this.objZNCOMHDM_USECURITY_CODE1);
            this.objZNCOMHDM_USECURITY_CODE2.Name = "Txt_ZNCOMHDM_USECURITY_CODE2";
	        this.objZNCOMHDM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
	        oXForm.AuthObject(this.objZNCOMHDM_USECURITY_CODE2);
	        this.objZNCOMHDM_USECURITY_CODE3.NEW_LINE = true;
            this.objZNCOMHDM_USECURITY_CODE3.Name = "Txt_ZNCOMHDM_USECURITY_CODE3";
	        this.objZNCOMHDM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
	        oXForm.AuthObject(this.objZNCOMHDM_USECURITY_CODE3);
            this.objZNCOMHDM_USECURITY_CODE4.Name = "Txt_ZNCOMHDM_USECURITY_CODE4";
	        this.objZNCOMHDM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
	        oXForm.AuthObject(this.objZNCOMHDM_USECURITY_CODE4);
	        this.objZNCOMHDM_USECURITY_CODE5.NEW_LINE = true;
            this.objZNCOMHDM_USECURITY_CODE5.Name = "Txt_ZNCOMHDM_USECURITY_CODE5";
	        this.objZNCOMHDM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
	        oXForm.AuthObject(this.objZNCOMHDM_USECURITY_CODE5);
            this.objZNCOMHDM_USECURITY_CODE6.Name = "Txt_ZNCOMHDM_USECURITY_CODE6";
	        this.objZNCOMHDM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
	        oXForm.AuthObject(this.objZNCOMHDM_USECURITY_CODE6);
	        this.objZNCOMHDM_USECURITY_RIGHT.NEW_LINE = true;
            this.objZNCOMHDM_USECURITY_RIGHT.Name = "Txt_ZNCOMHDM_USECURITY_RIGHT";
	        this.objZNCOMHDM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
	        oXForm.AuthObject(this.objZNCOMHDM_USECURITY_RIGHT);
	        this.objZNCOMHDM_USTAGE_CODE.NEW_LINE = false;
            this.objZNCOMHDM_USTAGE_CODE.Name = "Txt_ZNCOMHDM_USTAGE_CODE";
	        this.objZNCOMHDM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
	        oXForm.AuthObject(this.objZNCOMHDM_USTAGE_CODE);
	        this.objZNCOMHDM_UZADD_DATE.NEW_LINE = true;
            this.objZNCOMHDM_UZADD_DATE.Name = "Txt_ZNCOMHDM_UZADD_DATE";
	        this.objZNCOMHDM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
	        oXForm.AuthObject(this.objZNCOMHDM_UZADD_DATE);
            this.objZNCOMHDM_UZADD_USER.Name = "Txt_ZNCOMHDM_UZADD_USER";
	        this.objZNCOMHDM_UZADD_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_USER");
	        oXForm.AuthObject(this.objZNCOMHDM_UZADD_USER);
	        this.objZNCOMHDM_UZCHG_DATE.NEW_LINE = true;
            this.objZNCOMHDM_UZCHG_DATE.Name = "Txt_ZNCOMHDM_UZCHG_DATE";
	        this.objZNCOMHDM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
	        oXForm.AuthObject(this.objZNCOMHDM_UZCHG_DATE);
            this.objZNCOMHDM_UZCHG_USER.Name = "Txt_ZNCOMHDM_UZCHG_USER";
	        this.objZNCOMHDM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_USER");
	        oXForm.AuthObject(this.objZNCOMHDM_UZCHG_USER);
	        }

	       // Registered with STATUS_CODE HIDDEN and Index 102002, between the code box and the
	       // first name box.
	       this.objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
	       this.objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
           this.objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
           this.objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
           this.objDATA_VFS_UXDIR_CODE.Index = 102002;
           this.objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
	       oXForm.AddObject(this.objDATA_VFS_UXDIR_CODE);
	       this.objZNCOMHDM_XUID_CODE.NEW_LINE = true;
           this.objZNCOMHDM_XUID_CODE.Name = "Txt_ZNCOMHDM_XUID_CODE";
	       this.objZNCOMHDM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
	       // The text is fixed here; getValue does not touch this caption.
	       this.objZNCOMHDM_XUID_CODE.Text = "UID02605A";
	       oXForm.AuthObject(this.objZNCOMHDM_XUID_CODE);
	       // Dependencies are attached only after every field is registered, and then the finished
	       // form goes to the Window.
	       objXDepend.Process();
	       oXForm.AddXDepend(objXDepend.Depends);
	       oWindow.AddWebForm(oXForm);

	        //============================
	       _WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
	        // Grid Wxf lists records from query QID02605A in VIEW mode, 15 rows a page. Its OnInit
	        // runs before WxfLook_Up is set.
	        this._WebCellsPanel.Name = "Wxf";
	        this._WebCellsPanel.UID_CODE = UID_CODE;
	        this._WebCellsPanel.USQL_CODE = "QID02605A";
	        this._WebCellsPanel.STATUS_CODE = "VIEW";
	        this._WebCellsPanel.IsRender = true;
	        this._WebCellsPanel.DbName = DbName;
	        this._WebCellsPanel.PageSize = 15;
	        this._WebCellsPanel.OnInit(objHttpContext);
	        this._WebCellsPanel.WxfLook_Up=true;
	        // USQL_CODE was set to QID02605A just above, so the grid is added to the Window here.
	        if (_WebCellsPanel.USQL_CODE != "")
	        {
	         oWindow.AddWxfPanel(_WebCellsPanel);
	        }
	        //============================
	        oWindow.DbName = DbName;
	        // Window initialization runs last, after the panels, lookup, form and grid have been
	        // added to it.
	        oWindow.OnInit(objHttpContext);

        }

        /// <summary>
        /// Builds the toolbars, applies the search filter to the grid, syncs the view status and
        /// renders the Window. OnInit must have run, and the entity's DATA_STATUS_CODE and PK_DATA
        /// steer the buttons and the grid pointer.
        /// </summary>
        public void Render(System.Web.UI.HtmlTextWriter objTextWriter)
        {
	        // The grid's view status and the current stage are stored in the screen's panels.
	        objWebPanels.setValue("UID02605A","view_status",_WebCellsPanel.VIEW_STATUS);
	        objWebPanels["UID02605A", "stage"] = ZZVIEW_STAGEU_CODE;
	        // Main toolbar for the UPDATE button code. Its XWebBTNS replaces objWebBTNS and is
	        // added to the Window further down.
	        Ixlelin.Framework.UI.dbToolbar objdbToolbar = new Ixlelin.Framework.UI.dbToolbar();
	        objdbToolbar.BTNS_CODE="UPDATE;";
	        objdbToolbar.UID_CODE=UID_CODE;
	        objdbToolbar.Trans=Trans;
	        objdbToolbar.DATA_STATUS_CODE=_UID02605AEntity.DATA_STATUS_CODE;
	        objdbToolbar.Process();
	        objWebBTNS=objdbToolbar.XWebBTNS;

	        // 其他主功能按鈕
	        Ixlelin.Framework.ZZBTNS objZZBTNS = new Ixlelin.Framework.ZZBTNS();
	        // Function button sets are processed with the same entity data status as the main
	        // toolbar.
	        objZZBTNS.BTNS_CODE = "UID02605A_FUNS;Basic_VFS";
	        objZZBTNS.UID_CODE = UID_CODE;
	        objZZBTNS.BTN_CLASS_CODE = "FUNS";
	        objZZBTNS.Trans = Trans;
	        objZZBTNS.DATA_STATUS_CODE=_UID02605AEntity.DATA_STATUS_CODE;
	        objZZBTNS.Process();
	        if (objZZBTNS.BTNS != null)
	        {
	        }

	        // 關鍵字功能
	        Ixlelin.Framework.ZZBTNS objZZADVANCE = new Ixlelin.Framework.ZZBTNS();
	        // Print-class button set, which also receives the current view stage.
	        objZZADVANCE.BTNS_CODE = "ADVANCE;UID02605A";
	        objZZADVANCE.UID_CODE = UID_CODE;
	        objZZADVANCE.BTN_CLASS_CODE = "PRINT";
	        objZZADVANCE.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
	        objZZADVANCE.Trans = Trans;
	        objZZADVANCE.DATA_STATUS_CODE=_UID02605AEntity.DATA_STATUS_CODE;
	        objZZADVANCE.Process();
	        if (objZZADVANCE.BTNS != null)
	        {
	        }
        	
	        oWindow.AddToolBar(objWebBTNS);
	         // The stage caption shows the current view stage. The view codes are then written
	         // back to the status store under the keys OnInit reads them from.
	         this.objZNCOMHDM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
	         _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
	         _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
	        oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
	        oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
	        this._WebCellsPanel.Trans=Trans;
	        this._WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
	        this._WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
	        _WebCellsPanel.ZZEventArgs=ZZEventArgs;
	        // The grid pointer is set to the entity's primary key data.
	        _WebCellsPanel.Pointer_Value=_UID02605AEntity.PK_DATA;
	        if (this._WebCellsPanel.USQL_CODE != "")
	        {

	        // A where clause is added only when both a column choice and a search text are
	        // present; if either is empty, nothing is added here.
	        if (_WebOption.Text != "" && _WebLookup.Text != "")
	         {
	             string vZZLOOKUP_ANY_COLUMN = "";
	             // Builds ;ZNCOMHDM.COMBO_CODE;ZNCOMHDM.COMBO_NAME1;… with a leading semicolon,
	             // from the same five keys offered in OnInit.
	             vZZLOOKUP_ANY_COLUMN = vZZLOOKUP_ANY_COLUMN + ";" + "ZNCOMHDM.COMBO_CODE";
	             vZZLOOKUP_ANY_COLUMN = vZZLOOKUP_ANY_COLUMN + ";" + "ZNCOMHDM.COMBO_NAME1";
	             vZZLOOKUP_ANY_COLUMN = vZZLOOKUP_ANY_COLUMN + ";" + "ZNCOMHDM.COMBO_NAME2";
	             vZZLOOKUP_ANY_COLUMN = vZZLOOKUP_ANY_COLUMN + ";" + "ZNCOMHDM.COMBO_NAME3";
	             vZZLOOKUP_ANY_COLUMN = vZZLOOKUP_ANY_COLUMN + ";" + "ZNCOMHDM.COMBO_NAME4";
	             ZZTrace.Error(ZFILE_NAME,"lookup_xxxxxx" + _WebOption.Text);
	             // An option containing a semicolon is already a column list and is passed as it
	             // stands under ZZLOOKUP_ANY_COLUMN. The key ZZLOOKUP_ANY_COLUMN expands to the
	             // five-column list. Any other value, such as ZNCOMHDM.COMBO_NAME2, filters that
	             // one column with an empty key.
	             if (_WebOption.Text.IndexOf(';') >= 0)
	             {
	                 _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",_WebOption.Text, _WebLookup.Text);
	             }
	             else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
	             {
	                 _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", vZZLOOKUP_ANY_COLUMN, _WebLookup.Text);
	             }
	             else
	             {
	                 _WebCellsPanel.AddXWhereClause("",_WebOption.Text, _WebLookup.Text);
	             }
	         }

	        }

	        // Grid processing runs after the filter and view codes are set and before the Window
	        // renders.
	        this._WebCellsPanel.Process();
	        // The Window receives the status, screen code, context and exception list just before
	        // Render writes the HTML.
	        oWindow.WindowsStatus = this._STATUS_DATA;
	        oWindow.UID_CODE = "UID02605A";
	        oWindow.Template = "";
	        oWindow.Trans=Trans;
	        oWindow.Exceptions=this.Exceptions;
	        oWindow.Render(objTextWriter);   
        }


        #endregion

        #region "環境變數設定。"

        /// <summary>
        /// Replacing the entity before getValue or Render changes what they display and use.
        /// </summary>
        public UID02605AE Entity
        {
            get { return _UID02605AEntity; }
            set { _UID02605AEntity = value; }
        }

        /// <summary>
        /// Search text that Render's filter matches.
        /// </summary>
        public string ZZLookup
        {
            get { return _WebLookup.Text; }
            set { _WebLookup.Text = value; }
        }

        /// <summary>
        /// Column choice for Render's filter: a single key, ZZLOOKUP_ANY_COLUMN, or a list
        /// containing semicolons.
        /// </summary>
        public string ZZWebOption
        {
            get { return _WebOption.Text; }
            set { _WebOption.Text = value; }
        }

        /// <summary>
        /// OnInit replaces the panels with those from dbTab, so panels set here before OnInit are
        /// lost.
        /// </summary>
        public Ixlelin.Framework.UI.WebPanels ZZPanels
        {
            get { return objWebPanels; }
            set { objWebPanels = value; }
        }

        /// <summary>
        /// Overwritten by OnInit from ZZGeneral.DbName().
        /// </summary>
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        /// <summary>
        /// Filled from the status store in OnInit. It names the live block read for the logon
        /// values and is given to XConvert and the Window.
        /// </summary>
        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }

        /// <summary>
        /// Read from the live block in OnInit and used for the SECURITY_CODE permission check.
        /// </summary>
        public string ZZLOGON_ID
        {
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }

        public string ZZEventOpts
        {
            get { return _ZZEventOpts; }
            set { _ZZEventOpts = value; }
        }

        /// <summary>
        /// Read from the status store in OnInit, written back in Render, and passed to the Window
        /// and the grid.
        /// </summary>
        public string ZZVIEW_STATUS_CODE
        {
            get { return _ZZVIEW_STATUS_CODE; }
            set { _ZZVIEW_STATUS_CODE = value; }
        }

        /// <summary>
        /// Read and written back like the view status; Render also shows it in the stage caption
        /// and the panels.
        /// </summary>
        public string ZZVIEW_STAGEU_CODE
        {
            get { return _ZZVIEW_STAGEU_CODE; }
            set { _ZZVIEW_STAGEU_CODE = value; }
        }

        public string ZZEventStatus
        {
            get { return _ZZEventStatus; }
            set { _ZZEventStatus = value; }
        }

        public string ZZEventStage
        {
            get { return _ZZEventStage; }
            set { _ZZEventStage = value; }
        }

        /// <summary>
        /// Read from the status store in OnInit and passed to the grid panel in Render.
        /// </summary>
        public string ZZEventArgs
        {
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }

        /// <summary>
        /// Taken from the status store, or from the live block when that value is empty.
        /// </summary>
        public string LOGON_LANG
        {
            get { return _LOGON_LANG; }
            set { _LOGON_LANG = value; }
        }

        public string ATVT_CODE
        {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }

        /// <summary>
        /// Exposes this view's own field, which starts as NONE; it is separate from the entity's
        /// DATA_STATUS_CODE that Render gives to the toolbars.
        /// </summary>
        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }

        #endregion
    }
}
