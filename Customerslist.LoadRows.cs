/*
 * Fills a customer table object for a list page in three ways: it copies advanced-search inputs
 * into each searchable field, runs the list query and counts its records, and loads one record by
 * key into the fields' values. LoadSearchValues fetches each input through ew_Get, using a name
 * built from a one-letter prefix and the field name. LoadRecordset fires the table's selecting and
 * selected events around running ListSQL, and sets lTotalRecs either from SelectCountSQL or by
 * reading through the rows. LoadRow narrows CurrentFilter to the key filter, reads one row through
 * a temporary reader and passes it to LoadRowValues. LoadRowValues stores each column in its
 * field's DbValue. All of these share the Customers object, Conn and lTotalRecs.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Runtime.CompilerServices;
using System.Web.Configuration;
using System.Net.NetworkInformation;
using System.Net.Mail;
public partial class Customerslist : XTR7_CallcentermaskeCY
{
    #region Page Class

    /// <summary>
    /// Page class
    /// </summary>
    public partial class cCustomers_list : XTR7Page, IDisposable
    {
        #region Other

        /// <summary>
        /// LoadSearchValues
        /// </summary>
        public void LoadSearchValues()
        {
            // Load Advanced Search

            // CustomersID

            Customers.CustomersID.AdvancedSearch.SearchValue = ew_Get("x_CustomersID");
            // Each searchable field takes its value from the "x_" name and its operator from the
            // "z_" name, so the two arrive as a pair for the same field.
            Customers.CustomersID.AdvancedSearch.SearchOperator = ew_Get("z_CustomersID");

            // CustomersCallType
            Customers.CustomersCallType.AdvancedSearch.SearchValue = ew_Get("x_CustomersCallType");
            // Same "x_"/"z_" pair as above; only the field and the input names change.
            Customers.CustomersCallType.AdvancedSearch.SearchOperator = ew_Get("z_CustomersCallType");

            // CustomersCallcenter
            Customers.CustomersCallcenter.AdvancedSearch.SearchValue = ew_Get("x_CustomersCallcenter");
            Customers.CustomersCallcenter.AdvancedSearch.SearchOperator = ew_Get("z_CustomersCallcenter");

            // CustomersProduct
            Customers.CustomersProduct.AdvancedSearch.SearchValue = ew_Get("x_CustomersProduct");
            Customers.CustomersProduct.AdvancedSearch.SearchOperator = ew_Get("z_CustomersProduct");

            // CustomersCampaign
            Customers.CustomersCampaign.AdvancedSearch.SearchValue = ew_Get("x_CustomersCampaign");
            Customers.CustomersCampaign.AdvancedSearch.SearchOperator = ew_Get("z_CustomersCampaign");

            // CustomersOrigin
            Customers.CustomersOrigin.AdvancedSearch.SearchValue = ew_Get("x_CustomersOrigin");
            Customers.CustomersOrigin.AdvancedSearch.SearchOperator = ew_Get("z_CustomersOrigin");

            // CustomersAGAgent
            Customers.CustomersAGAgent.AdvancedSearch.SearchValue = ew_Get("x_CustomersAGAgent");
            Customers.CustomersAGAgent.AdvancedSearch.SearchOperator = ew_Get("z_CustomersAGAgent");

            // CustomersAGCallDate
            Customers.CustomersAGCallDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersAGCallDate");
            // Date fields take three more inputs after the usual pair. SearchCondition comes from
            // "v_", and a second value and operator come from "y_" and "w_". The condition links
            // the first value/operator pair to the second.
            Customers.CustomersAGCallDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersAGCallDate");
            // Fetched under the "v_" name; it joins this field's two value/operator pairs.
            Customers.CustomersAGCallDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersAGCallDate");
            // Second value of the pair, under the "y_" name. The first one came from "x_".
            Customers.CustomersAGCallDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersAGCallDate");
            // Second operator, under the "w_" name; it goes with the "y_" value just as "z_" goes
            // with "x_".
            Customers.CustomersAGCallDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersAGCallDate");

            // CustomersAGResult
            Customers.CustomersAGResult.AdvancedSearch.SearchValue = ew_Get("x_CustomersAGResult");
            Customers.CustomersAGResult.AdvancedSearch.SearchOperator = ew_Get("z_CustomersAGResult");

            // CustomersAGAgainDate
            Customers.CustomersAGAgainDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersAGAgainDate");
            // Same five-input date layout as CustomersAGCallDate, with the prefixes "x_", "z_",
            // "v_", "y_" and "w_".
            Customers.CustomersAGAgainDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersAGAgainDate");
            Customers.CustomersAGAgainDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersAGAgainDate");
            Customers.CustomersAGAgainDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersAGAgainDate");
            Customers.CustomersAGAgainDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersAGAgainDate");

            // CustomersQCAgent
            Customers.CustomersQCAgent.AdvancedSearch.SearchValue = ew_Get("x_CustomersQCAgent");
            Customers.CustomersQCAgent.AdvancedSearch.SearchOperator = ew_Get("z_CustomersQCAgent");

            // CustomersQCCallDate
            Customers.CustomersQCCallDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersQCCallDate");
            // The QC date fields repeat the AG date layout, so both agent stages can be searched
            // by range in the same way.
            Customers.CustomersQCCallDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersQCCallDate");
            Customers.CustomersQCCallDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersQCCallDate");
            Customers.CustomersQCCallDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersQCCallDate");
            Customers.CustomersQCCallDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersQCCallDate");

            // CustomersQCResult
            Customers.CustomersQCResult.AdvancedSearch.SearchValue = ew_Get("x_CustomersQCResult");
            Customers.CustomersQCResult.AdvancedSearch.SearchOperator = ew_Get("z_CustomersQCResult");

            // CustomersQCAgainDate
            Customers.CustomersQCAgainDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersQCAgainDate");
            Customers.CustomersQCAgainDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersQCAgainDate");
            Customers.CustomersQCAgainDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersQCAgainDate");
            Customers.CustomersQCAgainDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersQCAgainDate");
            Customers.CustomersQCAgainDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersQCAgainDate");

            // CustomersBookDate
            Customers.CustomersBookDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersBookDate");
            // CustomersBookDate is another five-input date field.
            Customers.CustomersBookDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersBookDate");
            Customers.CustomersBookDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersBookDate");
            Customers.CustomersBookDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersBookDate");
            Customers.CustomersBookDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersBookDate");

            // CustomersPhoneNumber
            Customers.CustomersPhoneNumber.AdvancedSearch.SearchValue = ew_Get("x_CustomersPhoneNumber");
            // Text fields such as the phone number and the names take only a value and an
            // operator, with no second pair.
            Customers.CustomersPhoneNumber.AdvancedSearch.SearchOperator = ew_Get("z_CustomersPhoneNumber");

            // CustomersGender
            Customers.CustomersGender.AdvancedSearch.SearchValue = ew_Get("x_CustomersGender");
            Customers.CustomersGender.AdvancedSearch.SearchOperator = ew_Get("z_CustomersGender");

            // CustomersTitle
            Customers.CustomersTitle.AdvancedSearch.SearchValue = ew_Get("x_CustomersTitle");
            Customers.CustomersTitle.AdvancedSearch.SearchOperator = ew_Get("z_CustomersTitle");

            // CustomersFirstname
            Customers.CustomersFirstname.AdvancedSearch.SearchValue = ew_Get("x_CustomersFirstname");
            Customers.CustomersFirstname.AdvancedSearch.SearchOperator = ew_Get("z_CustomersFirstname");

            // CustomersLastname
            Customers.CustomersLastname.AdvancedSearch.SearchValue = ew_Get("x_CustomersLastname");
            Customers.CustomersLastname.AdvancedSearch.SearchOperator = ew_Get("z_CustomersLastname");

            // CustomersBirthDate
            Customers.CustomersBirthDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersBirthDate");
            // CustomersBirthDate uses the date layout, so it can carry two value/operator pairs
            // joined by a condition.
            Customers.CustomersBirthDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersBirthDate");
            Customers.CustomersBirthDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersBirthDate");
            Customers.CustomersBirthDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersBirthDate");
            Customers.CustomersBirthDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersBirthDate");

            // CustomersStreet
            Customers.CustomersStreet.AdvancedSearch.SearchValue = ew_Get("x_CustomersStreet");
            Customers.CustomersStreet.AdvancedSearch.SearchOperator = ew_Get("z_CustomersStreet");

            // CustomersZipCode
            Customers.CustomersZipCode.AdvancedSearch.SearchValue = ew_Get("x_CustomersZipCode");
            Customers.CustomersZipCode.AdvancedSearch.SearchOperator = ew_Get("z_CustomersZipCode");

            // CustomersState
            Customers.CustomersState.AdvancedSearch.SearchValue = ew_Get("x_CustomersState");
            Customers.CustomersState.AdvancedSearch.SearchOperator = ew_Get("z_CustomersState");

            // CustomersEmail
            Customers.CustomersEmail.AdvancedSearch.SearchValue = ew_Get("x_CustomersEmail");
            Customers.CustomersEmail.AdvancedSearch.SearchOperator = ew_Get("z_CustomersEmail");

            // CustomersBankName
            Customers.CustomersBankName.AdvancedSearch.SearchValue = ew_Get("x_CustomersBankName");
            Customers.CustomersBankName.AdvancedSearch.SearchOperator = ew_Get("z_CustomersBankName");

            // CustomersBankCode
            Customers.CustomersBankCode.AdvancedSearch.SearchValue = ew_Get("x_CustomersBankCode");
            Customers.CustomersBankCode.AdvancedSearch.SearchOperator = ew_Get("z_CustomersBankCode");

            // CustomersAccountNumber
            Customers.CustomersAccountNumber.AdvancedSearch.SearchValue = ew_Get("x_CustomersAccountNumber");
            // The bank and payment fields take one value/operator pair each, like the other plain
            // fields.
            Customers.CustomersAccountNumber.AdvancedSearch.SearchOperator = ew_Get("z_CustomersAccountNumber");

            // CustomersPayAmount
            Customers.CustomersPayAmount.AdvancedSearch.SearchValue = ew_Get("x_CustomersPayAmount");
            Customers.CustomersPayAmount.AdvancedSearch.SearchOperator = ew_Get("z_CustomersPayAmount");

            // CustomersPayMonthPeriod
            Customers.CustomersPayMonthPeriod.AdvancedSearch.SearchValue = ew_Get("x_CustomersPayMonthPeriod");
            Customers.CustomersPayMonthPeriod.AdvancedSearch.SearchOperator = ew_Get("z_CustomersPayMonthPeriod");

            // CustomersIDNumber
            Customers.CustomersIDNumber.AdvancedSearch.SearchValue = ew_Get("x_CustomersIDNumber");
            Customers.CustomersIDNumber.AdvancedSearch.SearchOperator = ew_Get("z_CustomersIDNumber");

            // CustomersHasDog
            Customers.CustomersHasDog.AdvancedSearch.SearchValue = ew_Get("x_CustomersHasDog");
            // CustomersHasDog is searched with one pair here. LoadRowValues stores this flag as
            // "1" or "0".
            Customers.CustomersHasDog.AdvancedSearch.SearchOperator = ew_Get("z_CustomersHasDog");

            // CustomersCancelDate
            Customers.CustomersCancelDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersCancelDate");
            // CustomersCancelDate is a five-input date field.
            Customers.CustomersCancelDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersCancelDate");
            Customers.CustomersCancelDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersCancelDate");
            Customers.CustomersCancelDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersCancelDate");
            Customers.CustomersCancelDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersCancelDate");

            // CustomersBankOK
            Customers.CustomersBankOK.AdvancedSearch.SearchValue = ew_Get("x_CustomersBankOK");
            Customers.CustomersBankOK.AdvancedSearch.SearchOperator = ew_Get("z_CustomersBankOK");

            // CustomersAddedDate
            Customers.CustomersAddedDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersAddedDate");
            // CustomersAddedDate is the last five-input date field in this method.
            Customers.CustomersAddedDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersAddedDate");
            Customers.CustomersAddedDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersAddedDate");
            Customers.CustomersAddedDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersAddedDate");
            Customers.CustomersAddedDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersAddedDate");

            // CustomersIsLocked
            Customers.CustomersIsLocked.AdvancedSearch.SearchValue = ew_Get("x_CustomersIsLocked");
            Customers.CustomersIsLocked.AdvancedSearch.SearchOperator = ew_Get("z_CustomersIsLocked");

            // CustomersArchive
            Customers.CustomersArchive.AdvancedSearch.SearchValue = ew_Get("x_CustomersArchive");
            // Several columns that LoadRowValues reads get no search inputs here. Examples are the
            // call and again times, the remarks, the voice files, the country and the phone
            // fields.
            Customers.CustomersArchive.AdvancedSearch.SearchOperator = ew_Get("z_CustomersArchive");
        }

        /// <summary>
        /// Load Recordset
        /// </summary>
        /// <returns></returns>
        public OdbcDataReader LoadRecordset()
        {

            // Call Recordset Selecting event
            this.Customers.Recordset_Selecting(ref this.Customers.CurrentFilter);

            // Load List page SQL
            string sSql = Customers.ListSQL;

            // -1 marks the count as unknown. It stays -1 if the count query throws and the
            // fallback below does not run.
            this.lTotalRecs = -1;
            // Declared outside the try so the count query text is set inside it.
            string sCntSql;

            // Load number of records
            try
            {
                // Any exception from building or running the count query is swallowed by the empty
                // catch, which leaves lTotalRecs at -1.
                sCntSql = Customers.SelectCountSQL;
                // Convert.ToInt32 turns the scalar into an int. A DBNull result makes it throw,
                // and that also ends in the empty catch.
                this.lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(sCntSql));
            }
            catch
            {
            }

            // Load recordset
            OdbcDataReader oDataReader = Conn.GetDataReader(sSql);
            // The rows are counted directly only when the count query failed and the reader has
            // rows. If the count failed and the result is empty, lTotalRecs stays -1, not 0.
            if (this.lTotalRecs < 0 && oDataReader != null && oDataReader.HasRows) // Get record count directly
            {
                // Resets the -1 sentinel before counting. For example, a list query returning 3
                // rows ends with lTotalRecs = 3.
                this.lTotalRecs = 0;
                // Reading to the end is the only way to count with a forward-only reader, and it
                // uses up the reader.
                while (oDataReader.Read())
                    this.lTotalRecs += 1;
                // The spent reader is closed before a new one is opened for the same SQL.
                oDataReader.Close();
                // Runs the list query a second time, so the caller gets a reader placed before the
                // first row. On this path ListSQL runs twice.
                oDataReader = Conn.GetDataReader(sSql);
            }

            // Call Recordset Selected event
            this.Customers.Recordset_Selected(oDataReader);
            // The reader is returned still open, and it can be null, as the check above allows.
            // This method never closes it.
            return oDataReader;
        }

        /// <summary>
        /// Load row
        /// </summary>
        /// <returns></returns>
        public bool LoadRow()
        {
            // Declared before the try so it stays in scope for the whole try block.
            OdbcDataReader RsRow = null;

            // Call Row Selecting event
            string sKeyFilter = Customers.KeyFilter;
            // Row_Selecting takes the key filter by ref and may change it; the changed value is
            // what gets applied.
            this.Customers.Row_Selecting(ref sKeyFilter);
            // This must run before Customers.SQL is read below, so the query uses the key filter
            // rather than the earlier list filter.
            this.Customers.CurrentFilter = sKeyFilter;

            // Load SQL based on filter
            string sSql = Customers.SQL;
            // Every failure inside, including a missing row or a bad column name, ends as a false
            // return.
            try
            {
                // A temporary reader from Conn. It is released in the finally through
                // Conn.CloseTempDataReader, not through RsRow itself.
                RsRow = Conn.GetTempDataReader(sSql);
                // Only the first row is used. An empty result returns false, and the finally block
                // still runs.
                if (!RsRow.Read())
                    return false;
                // Field values are filled before Row_Selected is called, so the event sees the
                // loaded fields.
                LoadRowValues(ref RsRow);

                // Call Row Selected event
                this.Customers.Row_Selected(RsRow);
                // True means a row matched the filter and every column copied without an
                // exception.
                return true;
            }
            catch
            {
                // An exception gives the same false as a missing row, so a caller cannot tell the
                // two apart.
                return false;
            }
            finally
            {
                // Runs on all three return paths, so the temporary reader is released whether the
                // row was found, missing or failed.
                Conn.CloseTempDataReader();
            }
        }

        /// <summary>
        /// Load row values
        /// </summary>
        /// <param name="RsRow"></param>
        public void LoadRowValues(ref OdbcDataReader RsRow)
        {

            // Get the field contents 
            Customers.CustomersID.DbValue = RsRow["CustomersID"];
            // Each DbValue gets the raw column object, which may be DBNull. A column name that is
            // missing from the result makes the reader's indexer throw, and LoadRow turns that
            // into false.
            Customers.CustomersCallType.DbValue = RsRow["CustomersCallType"];
            Customers.CustomersCallcenter.DbValue = RsRow["CustomersCallcenter"];
            Customers.CustomersProduct.DbValue = RsRow["CustomersProduct"];
            Customers.CustomersCampaign.DbValue = RsRow["CustomersCampaign"];
            Customers.CustomersOrigin.DbValue = RsRow["CustomersOrigin"];
            Customers.CustomersAGAgent.DbValue = RsRow["CustomersAGAgent"];
            Customers.CustomersAGCallDate.DbValue = RsRow["CustomersAGCallDate"];
            // The time columns sit next to their date columns. They are loaded here even though
            // LoadSearchValues gives them no search inputs.
            Customers.CustomersAGCallTime.DbValue = RsRow["CustomersAGCallTime"];
            Customers.CustomersAGResult.DbValue = RsRow["CustomersAGResult"];
            Customers.CustomersAGAgainDate.DbValue = RsRow["CustomersAGAgainDate"];
            Customers.CustomersAGAgainTime.DbValue = RsRow["CustomersAGAgainTime"];
            Customers.CustomersAGRemarks.DbValue = RsRow["CustomersAGRemarks"];
            Customers.CustomersQCAgent.DbValue = RsRow["CustomersQCAgent"];
            Customers.CustomersQCCallDate.DbValue = RsRow["CustomersQCCallDate"];
            Customers.CustomersQCCallTime.DbValue = RsRow["CustomersQCCallTime"];
            Customers.CustomersQCResult.DbValue = RsRow["CustomersQCResult"];
            Customers.CustomersQCAgainDate.DbValue = RsRow["CustomersQCAgainDate"];
            Customers.CustomersQCAgainTime.DbValue = RsRow["CustomersQCAgainTime"];
            Customers.CustomersQCRemarks.DbValue = RsRow["CustomersQCRemarks"];
            // The two voice file columns go into the Upload.DbValue of their fields instead of the
            // field's own DbValue.
            Customers.CustomersVoiceFile.Upload.DbValue = RsRow["CustomersVoiceFile"];
            Customers.CustomersVoiceFile2.Upload.DbValue = RsRow["CustomersVoiceFile2"];
            // The rest follow the same pattern: one column copied unchanged into the DbValue of
            // the field with the same name.
            Customers.CustomersBookDate.DbValue = RsRow["CustomersBookDate"];
            Customers.CustomersPhoneNumber.DbValue = RsRow["CustomersPhoneNumber"];
            Customers.CustomersGender.DbValue = RsRow["CustomersGender"];
            Customers.CustomersTitle.DbValue = RsRow["CustomersTitle"];
            Customers.CustomersFirstname.DbValue = RsRow["CustomersFirstname"];
            Customers.CustomersLastname.DbValue = RsRow["CustomersLastname"];
            Customers.CustomersBirthDate.DbValue = RsRow["CustomersBirthDate"];
            Customers.CustomersStreet.DbValue = RsRow["CustomersStreet"];
            Customers.CustomersZipCode.DbValue = RsRow["CustomersZipCode"];
            Customers.CustomersState.DbValue = RsRow["CustomersState"];
            // Country, area code and phone number are loaded here but get no search inputs in
            // LoadSearchValues.
            Customers.CustomersCountry.DbValue = RsRow["CustomersCountry"];
            Customers.CustomersAreaCode.DbValue = RsRow["CustomersAreaCode"];
            Customers.CustomersPhone.DbValue = RsRow["CustomersPhone"];
            Customers.CustomersLotto.DbValue = RsRow["CustomersLotto"];
            Customers.CustomersEmail.DbValue = RsRow["CustomersEmail"];
            Customers.CustomersPass.DbValue = RsRow["CustomersPass"];
            Customers.CustomersBankName.DbValue = RsRow["CustomersBankName"];
            Customers.CustomersBankCode.DbValue = RsRow["CustomersBankCode"];
            Customers.CustomersAccountNumber.DbValue = RsRow["CustomersAccountNumber"];
            Customers.CustomersAccountOwner.DbValue = RsRow["CustomersAccountOwner"];
            Customers.CustomersPayAmount.DbValue = RsRow["CustomersPayAmount"];
            Customers.CustomersPayMonthPeriod.DbValue = RsRow["CustomersPayMonthPeriod"];
            Customers.CustomersIDNumber.DbValue = RsRow["CustomersIDNumber"];
            Customers.CustomersIDCity.DbValue = RsRow["CustomersIDCity"];
            Customers.CustomersIDDate.DbValue = RsRow["CustomersIDDate"];
            // Flag columns go through ew_ConvertToBool and are stored as the string "1" or "0",
            // not as the raw column value.
            Customers.CustomersHasDog.DbValue = ew_ConvertToBool(RsRow["CustomersHasDog"]) ? "1" : "0";
            Customers.CustomersDogsName.DbValue = RsRow["CustomersDogsName"];
            Customers.CustomersCancelDate.DbValue = RsRow["CustomersCancelDate"];
            // CustomersBankOK is stored raw, without the "1"/"0" conversion applied to the other
            // flag columns.
            Customers.CustomersBankOK.DbValue = RsRow["CustomersBankOK"];
            Customers.CustomersAddedDate.DbValue = RsRow["CustomersAddedDate"];
            Customers.CustomersOpenedBy.DbValue = RsRow["CustomersOpenedBy"];
            Customers.CustomersOpenDateTime.DbValue = RsRow["CustomersOpenDateTime"];
            Customers.CustomersModifiedDateTime.DbValue = RsRow["CustomersModifiedDateTime"];
            Customers.CustomersModifiedBy.DbValue = RsRow["CustomersModifiedBy"];
            Customers.CustomersLastIP.DbValue = RsRow["CustomersLastIP"];
            // Same "1"/"0" conversion as CustomersHasDog.
            Customers.CustomersIsLocked.DbValue = ew_ConvertToBool(RsRow["CustomersIsLocked"]) ? "1" : "0";
            Customers.CustomersArchive.DbValue = ew_ConvertToBool(RsRow["CustomersArchive"]) ? "1" : "0";
            // CustomersWashed is converted to "1"/"0" but has no search inputs in
            // LoadSearchValues.
            Customers.CustomersWashed.DbValue = ew_ConvertToBool(RsRow["CustomersWashed"]) ? "1" : "0";
            // Last column copied. LoadRow calls Row_Selected only after every column above has
            // been read without an exception.
            Customers.CustomersCCAdmin.DbValue = RsRow["CustomersCCAdmin"];
        }
        #endregion
    }
    #endregion

}
