/*
 * Reads and writes the portal's grievance data in a database. Every method builds an Enterprise
 * Library Database from ConnectionString through Factory.Create, then wraps a stored procedure or
 * a fixed SQL query in a DbCommand. It runs the command with ExecuteReader and copies the result
 * into a new DataTable or DataSet, which it returns. The methods that use try/finally close their
 * reader on every path; the rest return right after loading. Four methods share GetCPGRAMSCasesSP
 * and differ only in the parameters and timeout they set. Insert methods that take a DataStructs
 * object get their command from QueryBuilder.GetInsertCommandV3.
 */
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using CitizenPortalLib;
using System.Xml.Serialization;
namespace CitizenPortalLib.DAL
{
    /// <summary>
    /// Each method is self-contained and returns a newly created table or set, so the caller owns
    /// the result and no call has to come before another.
    /// </summary>
    class GrievanceDAL : DALBase
    {
        /// <summary>
        /// Every method overwrites this at its start, before any use, so no method depends on the
        /// value another one left behind.
        /// </summary>
        Database m_DataBase;

        /// <summary>
        /// Runs GetStateSP with no parameters and returns its first result set; if the procedure
        /// selects no rows, the table comes back empty but keeps its columns.
        /// </summary>
        internal DataTable GetState()
        {
            DataTable PersonaData = new DataTable();
            IDataReader Reader = null;
            // The Database is created outside the try, so if Factory.Create throws, Reader is
            // still null and the finally block has nothing to close.
            m_DataBase = Factory.Create(ConnectionString);

            try
            {
                DbCommand Command = m_DataBase.GetStoredProcCommand("GetStateSP");
                Reader = m_DataBase.ExecuteReader(Command);
                if (Reader != null)
                {
                    // Load copies all rows of the reader's current result set into the table and
                    // infers the columns from the reader's schema, so the table stays valid after
                    // the reader is closed.
                    PersonaData.Load(Reader);
                }
                // The return value is fixed here, but the finally block runs before control leaves
                // the method, so the reader is closed by the time the caller gets the table.
                return PersonaData;
            }
            finally
            {
                // Reader is still null when GetStoredProcCommand or ExecuteReader throws, so this
                // check keeps Close from raising a second exception that would hide the first.
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
        }

        /// <summary>
        /// Returns the districts for one StateCode, which is sent as an ANSI string parameter.
        /// </summary>
        internal DataTable GetDistrict(string StateCode)
        {
            DataTable PersonaData = new DataTable();
            IDataReader Reader = null;
            m_DataBase = Factory.Create(ConnectionString);

            try
            {
                DbCommand Command = m_DataBase.GetStoredProcCommand("GetDistrictSP");
                m_DataBase.AddInParameter(Command, "@StateCode", DbType.AnsiString, StateCode);
                // @LangID is fixed at 1 on every call, so a caller cannot ask for another value;
                // the int is passed under an AnsiString declaration.
                m_DataBase.AddInParameter(Command, "@LangID", DbType.AnsiString, 1);
                Reader = m_DataBase.ExecuteReader(Command);
                if (Reader != null)
                {
                    PersonaData.Load(Reader);
                }
                return PersonaData;
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
        }

        /// <summary>
        /// Returns a DataSet rather than a table because the procedure's output is loaded as up to
        /// two named result sets.
        /// </summary>
        internal DataSet BindDept_DCUser(string Department)
        {
            DataSet PersonaData = new DataSet();
            IDataReader Reader = null;
            m_DataBase = Factory.Create(ConnectionString);

            try
            {
                DbCommand Command = m_DataBase.GetStoredProcCommand("GetDCUserSP");
                m_DataBase.AddInParameter(Command, "@Department", DbType.AnsiString, Department);
                Reader = m_DataBase.ExecuteReader(Command);
                if (Reader != null)
                {
                    // DataSet.Load maps result sets to the given names in order: the first becomes
                    // DistrictList and the second RegionList. Callers should look the tables up by
                    // these names, and a set with fewer result sets has fewer tables.
                    PersonaData.Load(Reader, LoadOption.OverwriteChanges, "DistrictList", "RegionList");
                }

                return PersonaData;
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
        }

        internal DataTable GetDataForConfirmReceipt(string Flag)
        {
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = m_DataBase.GetStoredProcCommand("GetCPGRAMSCasesSP");
            m_DataBase.AddInParameter(Command, "@Flag", DbType.AnsiString, Flag);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            // CommandTimeout is counted in seconds, so the procedure may run for up to five
            // minutes. It only takes effect because it is set before ExecuteReader.
            Command.CommandTimeout = 300;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        /// <summary>
        /// Same command, parameter and 300-second limit as GetDataForConfirmReceipt; only the
        /// method name differs.
        /// </summary>
        internal DataTable GetRIViewStatus(string Flag)
        {
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = m_DataBase.GetStoredProcCommand("GetCPGRAMSCasesSP");
            m_DataBase.AddInParameter(Command, "@Flag", DbType.AnsiString, Flag);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Command.CommandTimeout = 300;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        /// <summary>
        /// Sends both Flag and AppID to GetGrievanceMovementSP, with the same 300-second limit that
        /// the case reads use.
        /// </summary>
        internal DataTable GetGrievanceMovement(string Flag, string AppID)
        {
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = m_DataBase.GetStoredProcCommand("GetGrievanceMovementSP");
            m_DataBase.AddInParameter(Command, "@Flag", DbType.AnsiString, Flag);
            m_DataBase.AddInParameter(Command, "@AppID", DbType.AnsiString, AppID);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Command.CommandTimeout = 300;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        /// <summary>
        /// The returned table holds the procedure's first result set, not a row count, so the
        /// caller must read any outcome from its rows.
        /// </summary>
        internal DataTable InsertRIViewStatusData(string AppID, string JsonData, string objReply,string RegNo,string EmailOrMobile, DataStructs.RIViewStatusResult_DT p_RIViewStatusResult_DT)
        {
            m_DataBase = Factory.Create(ConnectionString);

            // Stores the status reply twice over: the caller's AppID, registration number and
            // contact, and the raw JsonData and objReply, are sent together with the parsed fields
            // of the result.
            DbCommand Command = m_DataBase.GetStoredProcCommand("InsertRIViewStatusDataSP");
            // The first five values come straight from the caller; from @RegistrationNumber on,
            // each value is read from p_RIViewStatusResult_DT, so a null p_RIViewStatusResult_DT
            // throws NullReferenceException before anything is executed.
            m_DataBase.AddInParameter(Command, "@AppID", DbType.AnsiString, AppID);
            m_DataBase.AddInParameter(Command, "@CPGRAMSRegNo", DbType.AnsiString, RegNo);
            m_DataBase.AddInParameter(Command, "@EmailOrMobile", DbType.AnsiString, EmailOrMobile);
            m_DataBase.AddInParameter(Command, "@JsonData", DbType.AnsiString, JsonData);
            m_DataBase.AddInParameter(Command, "@Reply", DbType.AnsiString, objReply);
            // The parsed RegistrationNumber is sent alongside the caller's @CPGRAMSRegNo, so both
            // reach the procedure even when they hold the same value.
            m_DataBase.AddInParameter(Command, "@RegistrationNumber", DbType.AnsiString, p_RIViewStatusResult_DT.RegistrationNumber);
            m_DataBase.AddInParameter(Command, "@Name", DbType.AnsiString, p_RIViewStatusResult_DT.Name);
            m_DataBase.AddInParameter(Command, "@DateOfReceipt", DbType.AnsiString, p_RIViewStatusResult_DT.DateOfReceipt);
            m_DataBase.AddInParameter(Command, "@ReceivingOrg", DbType.AnsiString, p_RIViewStatusResult_DT.ReceivingOrg);
            m_DataBase.AddInParameter(Command, "@GrievanceDetails", DbType.AnsiString, p_RIViewStatusResult_DT.GrievanceDetails);
            m_DataBase.AddInParameter(Command, "@GrievanceDocument", DbType.AnsiString, p_RIViewStatusResult_DT.GrievanceDocument);
            m_DataBase.AddInParameter(Command, "@CurrentStatus", DbType.AnsiString, p_RIViewStatusResult_DT.CurrentStatus);
            m_DataBase.AddInParameter(Command, "@DateOfAction", DbType.AnsiString, p_RIViewStatusResult_DT.DateOfAction);
            m_DataBase.AddInParameter(Command, "@Reason", DbType.AnsiString, p_RIViewStatusResult_DT.Reason);
            m_DataBase.AddInParameter(Command, "@Remark", DbType.AnsiString, p_RIViewStatusResult_DT.Remark);
            m_DataBase.AddInParameter(Command, "@ReplyDocument", DbType.AnsiString, p_RIViewStatusResult_DT.ReplyDocument);
            // Rating is declared AnsiString like every other parameter here, so the procedure
            // receives it in string form.
            m_DataBase.AddInParameter(Command, "@Rating", DbType.AnsiString, p_RIViewStatusResult_DT.Rating);
            m_DataBase.AddInParameter(Command, "@RatingText", DbType.AnsiString, p_RIViewStatusResult_DT.RatingText);
            m_DataBase.AddInParameter(Command, "@ToOrg", DbType.AnsiString, p_RIViewStatusResult_DT.ToOrg);
            m_DataBase.AddInParameter(Command, "@OfficerName", DbType.AnsiString, p_RIViewStatusResult_DT.OfficerName);
            m_DataBase.AddInParameter(Command, "@OfficerDesignation", DbType.AnsiString, p_RIViewStatusResult_DT.OfficerDesignation);
            m_DataBase.AddInParameter(Command, "@OfficerAddress", DbType.AnsiString, p_RIViewStatusResult_DT.OfficerAddress);
            m_DataBase.AddInParameter(Command, "@OfficerEmail", DbType.AnsiString, p_RIViewStatusResult_DT.OfficerEmail);
            m_DataBase.AddInParameter(Command, "@OfficerPhone", DbType.AnsiString, p_RIViewStatusResult_DT.OfficerPhone);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            // No CommandTimeout is set, so the provider's default limit applies here, unlike the
            // 300 seconds given to the GetCPGRAMSCasesSP reads.
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        internal DataTable GetJKDistrict(string RegionCode)
        {
            DataTable PersonaData = new DataTable();
            IDataReader Reader = null;
            m_DataBase = Factory.Create(ConnectionString);

            try
            {
                DbCommand Command = m_DataBase.GetStoredProcCommand("GetJKDistrictSP");
                m_DataBase.AddInParameter(Command, "@RegionCode", DbType.AnsiString, RegionCode);
                Reader = m_DataBase.ExecuteReader(Command);
                if (Reader != null)
                {
                    PersonaData.Load(Reader);
                }
                return PersonaData;
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
        }

        /// <summary>
        /// Hands objFC_DT, the procedure name and AFields to QueryBuilder.GetInsertCommandV3 and
        /// executes what it returns, so QueryBuilder, not this class, decides which values become
        /// parameters.
        /// </summary>
        internal DataTable InsertGetFinalClosureData(DataStructs.FC_DT objFC_DT, string[] AFields)
        {
            QueryBuilder objqb = new QueryBuilder();
            m_DataBase = Factory.Create(ConnectionString);

            // The command is built by QueryBuilder, not by m_DataBase; m_DataBase is only used to
            // execute it.
            DbCommand Command = objqb.GetInsertCommandV3(objFC_DT, "InsertGetFinalClosureDataSP", AFields);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        /// <summary>
        /// Stores one request/response pair for AppID and RegNo. SaveCaseReportReply sends the same
        /// four parameter names, but to InsertCaseReportSP.
        /// </summary>
        internal DataTable SaveGrievanceMovementResponse(string AppID, string RegNo, string Request, string Response)
        {
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = m_DataBase.GetStoredProcCommand("InsertGrievanceMovementResponseSP");
            m_DataBase.AddInParameter(Command, "@AppID", DbType.AnsiString, AppID);
            m_DataBase.AddInParameter(Command, "@CPGRAMSRegNo", DbType.AnsiString, RegNo);
            m_DataBase.AddInParameter(Command, "@CaseRequest", DbType.AnsiString, Request);
            m_DataBase.AddInParameter(Command, "@CaseResponse", DbType.AnsiString, Response);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        /// <summary>
        /// Looks up one LoginID; if nothing matches, the table is empty, so callers must check
        /// Rows.Count before reading Rows[0].
        /// </summary>
        internal DataTable GetDeptUserDistrictCode(string LoginID)
        {
            DataTable PersonaData = new DataTable();
            IDataReader Reader = null;
            m_DataBase = Factory.Create(ConnectionString);

            try
            {
                DbCommand Command = m_DataBase.GetStoredProcCommand("GetDeptUserDistrictCodeSP");
                m_DataBase.AddInParameter(Command, "@LoginID", DbType.AnsiString, LoginID);
                Reader = m_DataBase.ExecuteReader(Command);
                if (Reader != null)
                {
                    PersonaData.Load(Reader);
                }
                return PersonaData;
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
        }

        internal DataTable UpdateRIStatus(string AppID, string IsSent, string RIStatus)
        {
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = m_DataBase.GetStoredProcCommand("UpdateRIStatusSP");
            m_DataBase.AddInParameter(Command, "@AppID", DbType.AnsiString, AppID);
            m_DataBase.AddInParameter(Command, "@IsSent", DbType.AnsiString, IsSent);
            m_DataBase.AddInParameter(Command, "@Status", DbType.AnsiString, RIStatus);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        internal DataTable GetBlock(string DistrictCode)
        {
            DataTable PersonaData = new DataTable();
            IDataReader Reader = null;
            m_DataBase = Factory.Create(ConnectionString);

            try
            {
                DbCommand Command = m_DataBase.GetStoredProcCommand("GetBlockSP");
                m_DataBase.AddInParameter(Command, "@DistrictCode", DbType.AnsiString, DistrictCode);
                m_DataBase.AddInParameter(Command, "@LangID", DbType.AnsiString, 1);
                Reader = m_DataBase.ExecuteReader(Command);
                if (Reader != null)
                {
                    PersonaData.Load(Reader);
                }
                return PersonaData;
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
        }

        internal DataTable GetPanchayat(string SubDistrictCode)
        {
            DataTable PersonaData = new DataTable();
            IDataReader Reader = null;
            m_DataBase = Factory.Create(ConnectionString);

            try
            {
                DbCommand Command = m_DataBase.GetStoredProcCommand("GetPanchayatSP");
                m_DataBase.AddInParameter(Command, "@SubDistrictCode", DbType.AnsiString, SubDistrictCode);
                m_DataBase.AddInParameter(Command, "@LangID", DbType.AnsiString, 1);
                Reader = m_DataBase.ExecuteReader(Command);
                if (Reader != null)
                {
                    PersonaData.Load(Reader);
                }
                return PersonaData;
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
        }

        /// <summary>
        /// Loads into a DataSet only to give the table the name SubUserDetails. The DataTable it
        /// returns still belongs to that set, so adding it to another DataSet needs Copy or removal
        /// first.
        /// </summary>
        internal DataTable GetDCSubUser(string LoginID, string Role, string DistrictCode)
        {
            DataSet PersonaData = new DataSet();
            IDataReader Reader = null;
            m_DataBase = Factory.Create(ConnectionString);

            try
            {
                DbCommand Command = m_DataBase.GetStoredProcCommand("GetDCSubUserSP");
                m_DataBase.AddInParameter(Command, "@LoginID", DbType.AnsiString, LoginID);
                m_DataBase.AddInParameter(Command, "@Role", DbType.AnsiString, Role);
                m_DataBase.AddInParameter(Command, "@DistrictCode", DbType.AnsiString, DistrictCode);

                Reader = m_DataBase.ExecuteReader(Command);
                if (Reader != null)
                {
                    PersonaData.Load(Reader, LoadOption.OverwriteChanges, "SubUserDetails");
                }
                // Tables[0] is the SubUserDetails table that Load built from the first result set.
                return PersonaData.Tables[0];
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }

        }

        /// <summary>
        /// Takes the same Grievance_DT type as InsertCPGRAMSData; the two differ only in the
        /// procedure name given to GetInsertCommandV3.
        /// </summary>
        internal DataTable InsertGrievance(DataStructs.Grievance_DT objGrievance_DT, string[] aFields)
        {
            QueryBuilder objqb = new QueryBuilder();
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = objqb.GetInsertCommandV3(objGrievance_DT, "InsertGrievanceSP", aFields);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        /// <summary>
        /// The single result set is loaded into a table named AppDetails inside the returned set,
        /// so callers can fetch it by that name instead of by index.
        /// </summary>
        internal DataSet GetGrievanceAppDetail(string ServiceID, string AppID)
        {
            DataSet PersonaData = new DataSet();
            IDataReader Reader = null;
            m_DataBase = Factory.Create(ConnectionString);

            try
            {
                DbCommand Command = m_DataBase.GetStoredProcCommand("GetGrievanceDataSP");
                m_DataBase.AddInParameter(Command, "@ServiceID", DbType.AnsiString, ServiceID);
                m_DataBase.AddInParameter(Command, "@AppID", DbType.AnsiString, AppID);
                Reader = m_DataBase.ExecuteReader(Command);
                if (Reader != null)
                {
                    PersonaData.Load(Reader, LoadOption.OverwriteChanges, "AppDetails");
                }
                return PersonaData;
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
        }

        /// <summary>
        /// Runs SendSMSJOBSP with no parameters and returns its first result set as a table.
        /// </summary>
        internal DataTable GetSMSSendData()
        {
            DataTable PersonaData = new DataTable();
            IDataReader Reader = null;
            m_DataBase = Factory.Create(ConnectionString);

            try
            {
                DbCommand Command = m_DataBase.GetStoredProcCommand("SendSMSJOBSP");
                Reader = m_DataBase.ExecuteReader(Command);
                if (Reader != null)
                {
                    PersonaData.Load(Reader);
                }
                return PersonaData;
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
        }

        internal DataTable BindDept(string prefix)
        {
            DataTable PersonaData = new DataTable();
            IDataReader Reader = null;
            m_DataBase = Factory.Create(ConnectionString);

            try
            {
                DbCommand Command = m_DataBase.GetStoredProcCommand("GetDeptListNewSP");
                m_DataBase.AddInParameter(Command, "@Prefix", DbType.AnsiString, prefix);
                Reader = m_DataBase.ExecuteReader(Command);
                if (Reader != null)
                {
                    PersonaData.Load(Reader);
                }
                return PersonaData;
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
        }

        internal DataTable BindDeptForSentBack(string DepartmenetType)
        {
            DataTable PersonaData = new DataTable();
            IDataReader Reader = null;
            m_DataBase = Factory.Create(ConnectionString);

            try
            {
                DbCommand Command = m_DataBase.GetStoredProcCommand("GetDeptNameForSentBackUserSP");
                m_DataBase.AddInParameter(Command, "@DepartmentType", DbType.AnsiString, DepartmenetType);
                Reader = m_DataBase.ExecuteReader(Command);
                if (Reader != null)
                {
                    PersonaData.Load(Reader);
                }
                return PersonaData;
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
        }

        /// <summary>
        /// Unlike GetGrievanceTypes, which calls GetGrievanceTypeSP, this reads the distinct
        /// GrievanceType values directly from GrievanceFormTb with inline SQL.
        /// </summary>
        internal DataTable GetGrievanceType()
        {
            DataTable Data = new DataTable();
            IDataReader Reader = null;
            m_DataBase = Factory.Create(ConnectionString);

            try
            {
                DbCommand Command;
                // ISNULL(x, NULL) leaves a NULL as NULL, and NULL <> '' is unknown, so both NULL
                // and empty values are dropped. For stored values 'B', NULL, '', 'A', 'B', the
                // result is 'A', 'B'.
                string SelectQuery = "SELECT DISTINCT GrievanceType FROM dbo.GrievanceFormTb WHERE ISNULL(GrievanceType,NULL)<>'' ORDER BY GrievanceType";

                // The text is fixed and has no parameters, so no caller input ever enters this
                // query.
                Command = m_DataBase.GetSqlStringCommand(SelectQuery);
                Reader = m_DataBase.ExecuteReader(Command);
                if (Reader != null)
                {
                    Data.Load(Reader);
                }

                return Data;
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
        }

        /// <summary>
        /// Runs GetConstituencySP with no parameters and no finally block; the table holds its
        /// first result set.
        /// </summary>
        internal DataTable GetConstituency()
        {
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = m_DataBase.GetStoredProcCommand("GetConstituencySP");

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        /// <summary>
        /// Applies the same DISTINCT, empty-and-NULL filter and ordering as GetGrievanceType, but
        /// to the Region column.
        /// </summary>
        internal DataTable GetRegion()
        {
            DataTable Data = new DataTable();
            IDataReader Reader = null;
            m_DataBase = Factory.Create(ConnectionString);

            try
            {
                DbCommand Command;
                // For Region values NULL, 'North', '', 'North', this returns the single row
                // 'North'.
                string SelectQuery = "SELECT DISTINCT Region FROM dbo.GrievanceFormTb WHERE ISNULL(Region,NULL)<>'' ORDER BY Region";

                Command = m_DataBase.GetSqlStringCommand(SelectQuery);
                Reader = m_DataBase.ExecuteReader(Command);
                if (Reader != null)
                {
                    Data.Load(Reader);
                }

                return Data;
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
        }

        /// <summary>
        /// Same construction as InsertGrievance, but it sends the command to InsertCPGRAMSDataSP.
        /// </summary>
        internal DataTable InsertCPGRAMSData(DataStructs.Grievance_DT objGrievance_DT, string[] aFields)
        {
            QueryBuilder objqb = new QueryBuilder();
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = objqb.GetInsertCommandV3(objGrievance_DT, "InsertCPGRAMSDataSP", aFields);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        /// <summary>
        /// Identifies the case by RegNo rather than AppID, unlike UpdateRIStatus; Status is passed
        /// as given.
        /// </summary>
        internal DataTable ConfirmReceipt(string RegNo, string Status)
        {
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = m_DataBase.GetStoredProcCommand("UpdateCPGRAMSConfirmReceiptSP");
            m_DataBase.AddInParameter(Command, "@RegNo", DbType.AnsiString, RegNo);
            m_DataBase.AddInParameter(Command, "@Status", DbType.AnsiString, Status);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        /// <summary>
        /// Returns the rows of GetGrievanceTypeSP; GetGrievanceType (singular) instead queries the
        /// form table directly.
        /// </summary>
        internal DataTable GetGrievanceTypes()
        {
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = m_DataBase.GetStoredProcCommand("GetGrievanceTypeSP");

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        /// <summary>
        /// GrievanceID is sent as an ANSI string, so callers pass the identifier in string form.
        /// </summary>
        internal DataTable GetSubGrievanceTypes(string GrievanceID)
        {
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = m_DataBase.GetStoredProcCommand("GetSubGrievanceTypeSP");
            m_DataBase.AddInParameter(Command, "@GrievanceID", DbType.AnsiString, GrievanceID);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        internal DataTable GetCPGRAMSCases(string GType)
        {
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = m_DataBase.GetStoredProcCommand("GetCPGRAMSCasesSP");
            m_DataBase.AddInParameter(Command, "@Flag", DbType.AnsiString, GType);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Command.CommandTimeout = 300;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        /// <summary>
        /// Same four parameter names as SaveGrievanceMovementResponse, so a swapped Request and
        /// Response would be stored without any error.
        /// </summary>
        internal DataTable SaveCaseReportReply(string AppID,string RegNo,string Request, string Response)
        {
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = m_DataBase.GetStoredProcCommand("InsertCaseReportSP");
            m_DataBase.AddInParameter(Command, "@AppID", DbType.AnsiString, AppID);
            m_DataBase.AddInParameter(Command, "@CPGRAMSRegNo", DbType.AnsiString, RegNo);
            m_DataBase.AddInParameter(Command, "@CaseRequest", DbType.AnsiString, Request);
            m_DataBase.AddInParameter(Command, "@CaseResponse", DbType.AnsiString, Response);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        /// <summary>
        /// The arguments run AppID, Request, Reply, RegNo, Status; InsertSRCData takes the same
        /// five strings in the same order for InsertSRCDataSP.
        /// </summary>
        internal DataTable InsertRIData(string AppID, string Request,string Reply,string RegNo,string Status)
        {
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = m_DataBase.GetStoredProcCommand("InsertRIDataSP");
            m_DataBase.AddInParameter(Command, "@AppID", DbType.AnsiString, AppID);
            m_DataBase.AddInParameter(Command, "@Request", DbType.AnsiString, Request);
            m_DataBase.AddInParameter(Command, "@Reply", DbType.AnsiString, Reply);
            m_DataBase.AddInParameter(Command, "@RegNo", DbType.AnsiString, RegNo);
            m_DataBase.AddInParameter(Command, "@Status", DbType.AnsiString, Status);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        /// <summary>
        /// Same FC_DT input and QueryBuilder path as InsertGetFinalClosureData, but it targets
        /// InsertFCDataSP.
        /// </summary>
        internal DataTable InsertFCData(DataStructs.FC_DT objFC_DT, string[] AFields)
        {
            QueryBuilder objqb = new QueryBuilder();
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = objqb.GetInsertCommandV3(objFC_DT, "InsertFCDataSP", AFields);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        /// <summary>
        /// Runs GetConfirmClosureListSP without parameters and returns its first result set.
        /// </summary>
        internal DataTable GetConfirmClosureList()
        {
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = m_DataBase.GetStoredProcCommand("GetConfirmClosureListSP");

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        /// <summary>
        /// Mirrors InsertRIData parameter for parameter; only the procedure name differs.
        /// </summary>
        internal DataTable InsertSRCData(string AppID, string Request, string Reply, string RegNo, string Status)
        {
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = m_DataBase.GetStoredProcCommand("InsertSRCDataSP");
            m_DataBase.AddInParameter(Command, "@AppID", DbType.AnsiString, AppID);
            m_DataBase.AddInParameter(Command, "@Request", DbType.AnsiString, Request);
            m_DataBase.AddInParameter(Command, "@Reply", DbType.AnsiString, Reply);
            m_DataBase.AddInParameter(Command, "@RegNo", DbType.AnsiString, RegNo);
            m_DataBase.AddInParameter(Command, "@Status", DbType.AnsiString, Status);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        /// <summary>
        /// Builds its command from a CC_DT object through QueryBuilder, in the same way as the
        /// other object-based inserts.
        /// </summary>
        internal DataTable InsertCCData(DataStructs.CC_DT objCC_DT, string[] AFields)
        {
            QueryBuilder objqb = new QueryBuilder();
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = objqb.GetInsertCommandV3(objCC_DT, "InsertCCDataSP", AFields);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }

        internal DataTable SendReturnCases_GetLastAction(string Flag, string Param1)
        {
            m_DataBase = Factory.Create(ConnectionString);

            DbCommand Command = m_DataBase.GetStoredProcCommand("GetCPGRAMSCasesSP");
            m_DataBase.AddInParameter(Command, "@Flag", DbType.AnsiString, Flag);
            // Param1 is passed as given; a null value reaches AddInParameter unchanged.
            m_DataBase.AddInParameter(Command, "@Param1", DbType.AnsiString, Param1);

            DataTable CommonData = new DataTable();
            IDataReader Reader = null;
            Reader = m_DataBase.ExecuteReader(Command);
            if (Reader != null)
            {
                CommonData.Load(Reader);
            }

            return CommonData;
        }
    }
}
