/*
 * Maintains records in the ZNCOMHDM table, keyed by COMBO_CODE, and passes their values through a
 * UID02605AE entity. Initialize has to run after the base class has its transaction, live block
 * and logon id, because it copies them into the helper objects and works out data access rights.
 * Search, Retrieves, AddNew, Update and Delete each check a document right for "UID02605A" first.
 * Problems are reported by adding LogisticException items to the entity's Exceptions list rather
 * than by throwing. AddNew and Update both call Verify before writing, and Delete also removes the
 * ZNCOMDTM rows that share the deleted code.
 */
namespace Ixlelin.UserPanel
{
    using Dot.StreamObject;
    using Ixlelin.Framework;
    using Ixlelin.Framework.Business;
    using Ixlelin.Framework.Util;
    using Ixlelin.Entity;
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Xml.XPath;

    /// <summary>
    /// objCondition is replaced by Retrieves, Update and Delete, and objRetrieveEntity by Update
    /// and Delete, so these fields hold only the state of the latest call on this instance.
    /// </summary>
    public class UID02605AM : BLogic
    {
        /// <summary>
        /// Used as the tag for every ZZTrace.Debug call in Retrieves.
        /// </summary>
        private const string ZFILE_NAME = "UID02605AM";
        private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Set by Update and Delete to the criteria that locates one header row by COMBO_CODE.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        private List<EntityObject> objEntityContainer;
        private Condition objCondition;
        /// <summary>
        /// Supplies per-field defaults to Default; its UID code is set in the constructor, and its
        /// transaction and logon are set in Initialize.
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();
        /// <summary>
        /// Adds row-level restrictions to retrieve, update and delete conditions, and supplies the
        /// security codes stamped on new rows in AddNew.
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        private ZZSetting _Setting = new ZZSetting();
        private XConvert _Convert = new XConvert();

        public UID02605AM()
        {
            // The defaults helper gets its UID code here, before Initialize wires in the
            // transaction.
            this.objDefault.UID_CODE = "UID02605A";
        }

        /// <summary>
        /// Copies base transaction, live block and logon id into each helper, so it must be called
        /// after those base values are set and before any other method. DataAccessRight runs here
        /// for ZNCOMHDM so that AccessCondition in Retrieves works from the computed rights.
        /// </summary>
        public void Initialize()
        {
            this.objDefault.ZZLiveBlock = base.ZZLiveBlock;
            this.objDefault.Trans = base.Trans;
            this.objDefault.ZZLOGON_ID = base.ZZLOGON_ID;
            this._Convert.ZZLiveBlock = base.ZZLiveBlock;
            this._Convert.Trans = base.Trans;
            this._DataPermission.ZZLiveBlock = base.ZZLiveBlock;
            this._DataPermission.Trans = base.Trans;
            this._DataPermission.TABLE_NAME = "ZNCOMHDM";
            this._DataPermission.ZZLOGON_ID = base.ZZLOGON_ID;
            this._DataPermission.DataAccessRight();
            this._DocsPermission.ZZLiveBlock = base.ZZLiveBlock;
            this._DocsPermission.Trans = base.Trans;
            this._Setting.ZZLOGON_ID = base.ZZLOGON_ID;
            this._Setting.Trans = base.Trans;
        }

        public UID02605AE Verify(UID02605AE _Entity)
        {
            // Trimming first turns a whitespace-only code such as "   " into "", which is then
            // reported as DataMiss; the trimmed code is written back onto the entity. Both checks
            // run, so one entity can collect two exceptions.
            _Entity.COMBO_CODE = _Entity.COMBO_CODE.Trim();
            if (Util.IsNullOrEmpty(_Entity.COMBO_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("COMBO_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.COMBO_NAME1))
            {
                _Entity.Exceptions.Add(new LogisticException("COMBO_NAME1", "DataMiss", ""));
            }
            return _Entity;
        }

        public List<UID02605AE> Verify(List<UID02605AE> _Entitys)
        {
            // Returns a new list holding the same entity objects in input order; each entity is
            // changed in place by the single-entity overload.
            List<UID02605AE> list = new List<UID02605AE>();
            foreach (UID02605AE _Entity in _Entitys)
            {
                list.Add(this.Verify(_Entity));
            }
            return list;
        }

        public UID02605AE Default(UID02605AE _Entity)
        {
            // Each field is passed to getDefault together with its current value, and the result
            // replaces it. Only the code and the four name fields are covered.
            _Entity.COMBO_CODE = this.objDefault.getDefault("COMBO_CODE", _Entity.COMBO_CODE);
            _Entity.COMBO_NAME1 = this.objDefault.getDefault("COMBO_NAME1", _Entity.COMBO_NAME1);
            _Entity.COMBO_NAME2 = this.objDefault.getDefault("COMBO_NAME2", _Entity.COMBO_NAME2);
            _Entity.COMBO_NAME3 = this.objDefault.getDefault("COMBO_NAME3", _Entity.COMBO_NAME3);
            _Entity.COMBO_NAME4 = this.objDefault.getDefault("COMBO_NAME4", _Entity.COMBO_NAME4);
            return _Entity;
        }

        public List<UID02605AE> Default(List<UID02605AE> _Entitys)
        {
            List<UID02605AE> list = new List<UID02605AE>();
            foreach (UID02605AE _Entity in _Entitys)
            {
                list.Add(this.Default(_Entity));
            }
            return list;
        }

        public UID02605AE Search(XEventArgs objEventArgs, UID02605AE _Entity)
        {
            if (!this._DocsPermission.AccessRight("UID02605A", base.ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02605A", "NotAccessRight", ""));
                return _Entity;
            }
            // Restrict is one more than the requested Top, e.g. Top 50 fetches at most 51 rows,
            // and the same value is passed to rows.Top below.
            ZZSQLStatement statement = new ZZSQLStatement {
                Trans = base.Trans,
                UID_CODE = "UID02605A",
                ZZLiveBlock = base.ZZLiveBlock,
                Restrict = objEventArgs.Top + 1
            };
            statement.Process("QID02605A");
            ZZQLite oZZQLite = statement.oZZQLite;
            // Up to three filter pairs T1/V1 through T3/V3 are taken from the event data and added
            // as where clauses before Make builds the final SQL.
            oZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            oZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            oZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            oZZQLite.Make();
            QueryRows rows = new QueryRows(base.Trans);
            rows.CommandText = oZZQLite.SQLStatement;
            rows.Top = statement.Restrict;
            rows.Open();
            // Columns are declared in AttributeMappings order before any row is added, and the row
            // loop below relies on that same order.
            Wxf wxf = new Wxf();
            wxf.XDeclareStart();
            foreach (AttributeMapping mapping in oZZQLite.AttributeMappings)
            {
                wxf.XDeclare(mapping);
            }
            wxf.XDeclareFinal();
            ZZCOLUMN zzcolumn = new ZZCOLUMN {
                Trans = base.Trans
            };
            // Each value is read by position, so index must advance in step with the mapping loop.
            // getDefault reloads column metadata for every cell, and PK_COLUMN_BIT marks key
            // columns.
            while (!rows.EOF)
            {
                string pkData = "";
                wxf.AddNew();
                int index = 0;
                foreach (AttributeMapping mapping in oZZQLite.AttributeMappings)
                {
                    object value = rows[index];
                    wxf[mapping.Name] = value;
                    zzcolumn.getDefault(mapping.TableName, mapping.ColumnName);
                    if (zzcolumn.PK_COLUMN_BIT)
                    {
                        if (pkData != "")
                        {
                            pkData = pkData + "|";
                        }
                        // Each key column adds Base64("column=value"), and pieces are joined by
                        // "|", e.g. a COMBO_CODE of A1 gives one piece, and two key columns give
                        // "piece1|piece2". Standard Base64 output has no "|", so the separator
                        // stays unambiguous.
                        pkData = pkData + ZZGeneral.Base64Encoder(mapping.ColumnName + "=" + value);
                    }
                    index++;
                }
                wxf.PK_DATA = pkData;
                wxf.Update();
                rows.MoveNext();
            }
            rows.Close();
            _Entity.Wxf = wxf;
            return _Entity;
        }

        /// <summary>
        /// objEventArgs.UDEF_CODE picks a navigation mode; conditions and ordering on COMBO_CODE
        /// are built so that the first row returned is the wanted record, and only list[0] is used.
        /// </summary>
        public UID02605AE Retrieves(XEventArgs objEventArgs, UID02605AE _Entity)
        {
            if (!this._DocsPermission.AccessRight("UID02605A", base.ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02605A", "NotAccessRight", ""));
                return _Entity;
            }
            CriteriaRetrieve objRetrieve = new CriteriaRetrieve(typeof(ZNCOMHDMEntity)) {
                Top = objEventArgs.Top
            };
            this.objCondition = objRetrieve.NewCondition();
            // The ZZOrderByAsc setting decides the direction, with "YES" as its default; every
            // case below flips its comparisons and ordering when it is false.
            bool ascending = this._Setting.getBoolean("ZZOrderByAsc", "YES");
            switch (objEventArgs.UDEF_CODE)
            {
                case "FIRST":
                    objRetrieve.OrderBy("COMBO_CODE", ascending);
                    break;

                case "LAST":
                    // Reversing the order makes the first row returned the last record in the
                    // configured direction.
                    objRetrieve.OrderBy("COMBO_CODE", !ascending);
                    break;

                case "NEXT":
                    // P_DATA, when set, is the position to step from in place of COMBO_CODE.
                    // Example with codes A, B and C ascending from B: the filter is greater than
                    // B, ordered ascending, giving C.
                    if (_Entity.P_DATA != "")
                    {
                        if (ascending)
                        {
                            this.objCondition.GreaterThan("COMBO_CODE", _Entity.P_DATA);
                        }
                        else
                        {
                            this.objCondition.LessThan("COMBO_CODE", _Entity.P_DATA);
                        }
                    }
                    else if (ascending)
                    {
                        this.objCondition.GreaterThan("COMBO_CODE", _Entity.COMBO_CODE);
                    }
                    else
                    {
                        this.objCondition.LessThan("COMBO_CODE", _Entity.COMBO_CODE);
                    }
                    objRetrieve.OrderBy("COMBO_CODE", ascending);
                    break;

                case "PREV":
                    // Mirror of NEXT: ascending from B, the filter is less than B and ordering is
                    // descending, so the nearest lower code A comes first.
                    if (ascending)
                    {
                        this.objCondition.LessThan("COMBO_CODE", _Entity.COMBO_CODE);
                    }
                    else
                    {
                        this.objCondition.GreaterThan("COMBO_CODE", _Entity.COMBO_CODE);
                    }
                    objRetrieve.OrderBy("COMBO_CODE", !ascending);
                    break;

                case "CANCEL":
                    objRetrieve.OrderBy("COMBO_CODE", ascending);
                    break;

                case "LOOKUP":
                {
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);
                    string columnNames = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    string lookupData = objEventArgs.Data["LOOKUP_DATA"];
                    // The appended ";" means Split also yields a trailing empty entry, e.g.
                    // "COMBO_CODE;COMBO_NAME1" splits into "COMBO_CODE", "COMBO_NAME1" and "", and
                    // every entry is matched against the same lookupData.
                    columnNames = columnNames + ";";
                    foreach (string propertyName in columnNames.Split(';'))
                    {
                        // With more than one event data entry, each column gets its own nested
                        // condition; otherwise the expressions go straight onto the main
                        // condition.
                        if (objEventArgs.Data.Count > 1)
                        {
                            Condition cDtl = this.objCondition.NewCondition();
                            cDtl.Expression(propertyName, lookupData);
                        }
                        else
                        {
                            this.objCondition.Expression(propertyName, lookupData);
                        }
                    }
                    objRetrieve.OrderBy("COMBO_CODE", ascending);
                    break;
                }
                case "ACTIVETAB":
                    if (_Entity.COMBO_CODE != "")
                    {
                        this.objCondition.Equals("COMBO_CODE", _Entity.COMBO_CODE);
                    }
                    objRetrieve.OrderBy("COMBO_CODE", ascending);
                    break;

                default:
                    // An empty code adds no filter, so the first record in the configured order is
                    // returned.
                    if (_Entity.COMBO_CODE != "")
                    {
                        this.objCondition.Equals("COMBO_CODE", _Entity.COMBO_CODE);
                    }
                    objRetrieve.OrderBy("COMBO_CODE", ascending);
                    break;
            }
            // The user's data access restriction is added after the navigation filters, so every
            // mode only sees permitted rows.
            this._DataPermission.AccessCondition(this.objCondition);
            List<ZNCOMHDMEntity> list = base.Trans.RetrieveEntitys<ZNCOMHDMEntity>(objRetrieve);
            ZZTrace.Debug(ZFILE_NAME, "...123456...[" + list.Count);
            // Empty results map to a result per mode: NEXT gives DataEOF, PREV gives DataBOF,
            // FIRST or LAST gives DataBlank. LOOKUP and ACTIVETAB return the entity unchanged,
            // CANCEL is marked Verified, and any other mode returns it unchanged with no
            // exception.
            if ((list.Count == 0) && (objEventArgs.UDEF_CODE == "NEXT"))
            {
                _Entity.Exceptions.Add(new LogisticException("COMBO_CODE", "DataEOF", "DataEOF"));
                return _Entity;
            }
            if ((list.Count == 0) && (objEventArgs.UDEF_CODE == "PREV"))
            {
                _Entity.Exceptions.Add(new LogisticException("COMBO_CODE", "DataBOF", "DataBOF"));
                return _Entity;
            }
            if ((list.Count == 0) && ((objEventArgs.UDEF_CODE == "FIRST") || (objEventArgs.UDEF_CODE == "LAST")))
            {
                _Entity.Exceptions.Add(new LogisticException("COMBO_CODE", "DataBlank", "DataBlank"));
                return _Entity;
            }
            if ((list.Count == 0) && (objEventArgs.UDEF_CODE == "LOOKUP"))
            {
                return _Entity;
            }
            if ((list.Count == 0) && (objEventArgs.UDEF_CODE == "ACTIVETAB"))
            {
                return _Entity;
            }
            if (list.Count == 0)
            {
                if (objEventArgs.UDEF_CODE == "CANCEL")
                {
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                return _Entity;
            }
            ZNCOMHDMEntity entity = list[0];
            // Turns on the ZZTrace debug flag whenever a record is found; nothing here turns it
            // off again.
            ZZTrace.IXLELIN_DEBUG_LOG = true;
            _Entity.COMBO_CODE = entity.COMBO_CODE;
            _Entity.COMBO_NAME1 = entity.COMBO_NAME1;
            _Entity.COMBO_NAME2 = entity.COMBO_NAME2;
            _Entity.COMBO_NAME3 = entity.COMBO_NAME3;
            _Entity.COMBO_NAME4 = entity.COMBO_NAME4;
            // The audit dates are turned into strings for the entity; the U-prefixed fields mirror
            // the row's Z-prefixed audit and security fields.
            _Entity.UZADD_DATE = this._Convert.ToDateTimeString(entity.ZADD_DATE);
            _Entity.UZADD_USER = entity.ZADD_USER;
            _Entity.UZCHG_DATE = this._Convert.ToDateTimeString(entity.ZCHG_DATE);
            _Entity.UZCHG_USER = entity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = entity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = entity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = entity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = entity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = entity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = entity.ZSECURITY_CODE6;
            _Entity.DATA_STATUS_CODE = "Verified";
            return _Entity;
        }

        public UID02605AE AddNew(UID02605AE _Entity)
        {
            if (!this._DocsPermission.AccessRight("UID02605A", base.ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02605A", "NotAddnewRight", ""));
                return _Entity;
            }
            // ATVT_CODE is set before Verify, so the entity carries the ADDNEW activity even if
            // verification fails.
            _Entity.ATVT_CODE = "ADDNEW";
            _Entity = this.Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }
            ZNCOMHDMEntity objTarget = new ZNCOMHDMEntity();
            new ZZHDKeyLib { Trans = base.Trans };
            // Only the key is set before RetrieveEntity; Verified coming back true means a row
            // with this code already exists, and the code is reported with DataExist.
            objTarget.COMBO_CODE = _Entity.COMBO_CODE;
            base.Trans.RetrieveEntity(objTarget);
            if (objTarget.Verified)
            {
                _Entity.Exceptions.Add(new LogisticException("COMBO_CODE", "DataExist", _Entity.COMBO_CODE));
                return _Entity;
            }
            objTarget.ZADD_DATE = DateTime.Now;
            objTarget.ZADD_USER = base.ZZLOGON_ID;
            // Access rights are recomputed for ZNCOMHDM just before ACCESS_AUTH is read, so the
            // new row is stamped with the logon's security codes and SECURITY_RIGHT.
            this._DataPermission.TABLE_NAME = "ZNCOMHDM";
            this._DataPermission.DataAccessRight();
            objTarget.ZSECURITY_CODE1 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objTarget.ZSECURITY_CODE2 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objTarget.ZSECURITY_CODE3 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objTarget.ZSECURITY_CODE4 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objTarget.ZSECURITY_CODE5 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objTarget.ZSECURITY_CODE6 = this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objTarget.ZSECURITY_RIGHT = this._DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
            _Entity.UZADD_DATE = this._Convert.ToDateTimeString(objTarget.ZADD_DATE);
            _Entity.UZADD_USER = objTarget.ZADD_USER;
            _Entity.UZCHG_DATE = this._Convert.ToDateTimeString(objTarget.ZCHG_DATE);
            _Entity.UZCHG_USER = objTarget.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objTarget.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objTarget.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objTarget.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objTarget.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objTarget.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objTarget.ZSECURITY_CODE6;
            objTarget.COMBO_CODE = _Entity.COMBO_CODE;
            objTarget.COMBO_NAME1 = _Entity.COMBO_NAME1;
            objTarget.COMBO_NAME2 = _Entity.COMBO_NAME2;
            objTarget.COMBO_NAME3 = _Entity.COMBO_NAME3;
            objTarget.COMBO_NAME4 = _Entity.COMBO_NAME4;
            // Field values are copied onto objTarget before SaveChanges, and the entity is marked
            // Verified only after the save call returns.
            base.Trans.SaveChanges(objTarget);
            _Entity.DATA_STATUS_CODE = "Verified";
            return _Entity;
        }

        public UID02605AE Update(UID02605AE _Entity)
        {
            if (!this._DocsPermission.AccessRight("UID02605A", base.ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02605A", "NotUpdateRight", ""));
                return _Entity;
            }
            _Entity.ATVT_CODE = "UPDATE";
            // This check runs on the untrimmed code, so "" gets DataMiss here and can get a second
            // one from Verify; "  " passes here but is caught by Verify after trimming.
            if (_Entity.COMBO_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("COMBO_CODE", "DataMiss", ""));
            }
            _Entity = this.Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }
            this.objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMHDMEntity));
            this.objCondition = this.objRetrieveEntity.NewCondition();
            this.objCondition.Equals("COMBO_CODE", _Entity.COMBO_CODE);
            // UpdateCondition limits the match to rows this logon may update. A row outside those
            // rights gives either null or an unverified entity, and both report DataNotFd, the
            // same as a missing code.
            this._DataPermission.UpdateCondition(this.objCondition);
            EntityObject objTarget = base.Trans.RetrieveEntity(this.objRetrieveEntity);
            if (objTarget != null)
            {
                ZNCOMHDMEntity entity = (ZNCOMHDMEntity) objTarget;
                if (entity.Verified)
                {
                    entity.ZCHG_DATE = DateTime.Now;
                    entity.ZCHG_USER = base.ZZLOGON_ID;
                    entity.COMBO_CODE = _Entity.COMBO_CODE;
                    entity.COMBO_NAME1 = _Entity.COMBO_NAME1;
                    entity.COMBO_NAME2 = _Entity.COMBO_NAME2;
                    entity.COMBO_NAME3 = _Entity.COMBO_NAME3;
                    entity.COMBO_NAME4 = _Entity.COMBO_NAME4;
                    // The row is saved before the audit fields are copied back, so the returned
                    // entity shows the new change date and user.
                    base.Trans.SaveChanges(entity);
                    _Entity.UZADD_DATE = this._Convert.ToDateTimeString(entity.ZADD_DATE);
                    _Entity.UZADD_USER = entity.ZADD_USER;
                    _Entity.UZCHG_DATE = this._Convert.ToDateTimeString(entity.ZCHG_DATE);
                    _Entity.UZCHG_USER = entity.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = entity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = entity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = entity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = entity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = entity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = entity.ZSECURITY_CODE6;
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("COMBO_CODE", "DataNotFd", ""));
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("COMBO_CODE", "DataNotFd", ""));
            }
            return _Entity;
        }

        public UID02605AE Delete(UID02605AE _Entity)
        {
            if (!this._DocsPermission.AccessRight("UID02605A", base.ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02605A", "NotDeleteRight", ""));
                return _Entity;
            }
            _Entity.ATVT_CODE = "DELETE";
            // Unlike Update, the code is neither trimmed nor passed to Verify here; only an
            // exactly empty code is rejected.
            if (_Entity.COMBO_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("COMBO_CODE", "DataMiss", ""));
                return _Entity;
            }
            this.objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMHDMEntity));
            this.objCondition = this.objRetrieveEntity.NewCondition();
            this.objCondition.Equals("COMBO_CODE", _Entity.COMBO_CODE);
            // DeleteCondition limits the match to rows this logon may delete; anything else ends
            // in DataNotFd.
            this._DataPermission.DeleteCondition(this.objCondition);
            EntityObject objTarget = base.Trans.RetrieveEntity(this.objRetrieveEntity);
            if (objTarget != null)
            {
                if (!objTarget.Verified)
                {
                    _Entity.Exceptions.Add(new LogisticException("COMBO_CODE", "DataNotFd", ""));
                    return _Entity;
                }
                // The header is deleted first, then every ZNCOMDTM row with the same code is
                // fetched and deleted on the same transaction. The detail fetch adds no permission
                // condition.
                base.Trans.DeleteEntity(objTarget);
                CriteriaRetrieve objDetailRetrieve = new CriteriaRetrieve(typeof(ZNCOMDTMEntity));
                this.objCondition = objDetailRetrieve.NewCondition();
                this.objCondition.Equals("COMBO_CODE", _Entity.COMBO_CODE);
                List<EntityObject> details = base.Trans.RetrieveEntitys(objDetailRetrieve);
                for (int i = 0; i < details.Count; i++)
                {
                    base.Trans.DeleteEntity(details[i]);
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("COMBO_CODE", "DataNotFd", ""));
            }
            return _Entity;
        }

        /// <summary>
        /// Hook for custom actions; cMethod is ignored and the entity is returned unchanged.
        /// </summary>
        public UID02605AE UserDefine(XEventArgs cMethod, UID02605AE _Entity)
        {
            return _Entity;
        }
    }
}
