/*
 * Passes grievance requests straight to one GrievanceDAL instance and returns the DataTable or
 * DataSet it produces. No method adds validation, conversion or caching. Whatever the data layer
 * returns reaches the caller unchanged, including nulls, and any exception it throws does too. The
 * DAL is built once in the constructor and shared by every method on the instance.
 */
using System.Transactions;
using System.Data;
using CitizenPortalLib.DAL;
using CitizenPortalLib.DataStructs;

namespace CitizenPortalLib.BLL
{
    /// <summary>
    /// Each public method calls the GrievanceDAL method of the same name with its arguments in the
    /// same order. Changing a signature here therefore means matching it in the DAL.
    /// </summary>
    public class GrievanceBLL : BLLBase
    {
        /// <summary>
        /// Assigned only in the constructor, so every call on one GrievanceBLL goes through the
        /// same DAL object and shares any state that object holds.
        /// </summary>
        private GrievanceDAL m_GrievanceDAL;

        public GrievanceBLL()
        {
            m_GrievanceDAL = new GrievanceDAL();
        }

        /// <summary>
        /// AFields is handed through untouched. How it pairs with the Grievance_DT values is
        /// decided inside the DAL, so callers must build it the way that method expects.
        /// </summary>
        public DataTable InsertGrievance(Grievance_DT objGrievance_DT, string[] AFields)
        {
            return m_GrievanceDAL.InsertGrievance(objGrievance_DT, AFields);
        }

        public DataSet GetGrievanceAppDetail(string ServiceID, string AppID)
        {
            return m_GrievanceDAL.GetGrievanceAppDetail(ServiceID, AppID);
        }

        public DataTable GetState()
        {
            return m_GrievanceDAL.GetState();
        }

        /// <summary>
        /// Location lookups take only a code string and forward it as is. Null or empty codes are
        /// not checked here and go straight to the DAL.
        /// </summary>
        public DataTable GetDistrict(string stateCode)
        {
            return m_GrievanceDAL.GetDistrict(stateCode);
        }

        public DataTable GetJKDistrict(string RegionCode)
        {
            return m_GrievanceDAL.GetJKDistrict(RegionCode);
        }

        public DataTable GetBlock(string districtCode)
        {
            return m_GrievanceDAL.GetBlock(districtCode);
        }

        public DataTable GetPanchayat(string subDistrictCode)
        {
            return m_GrievanceDAL.GetPanchayat(subDistrictCode);
        }

        /// <summary>
        /// Prefix reaches the DAL unchanged; any matching rule applied to it lives there.
        /// </summary>
        public DataTable BindDept(string Prefix)
        {
            return m_GrievanceDAL.BindDept(Prefix);
        }

        public DataTable BindDeptForSentBack(string DepartmenetType)
        {
            return m_GrievanceDAL.BindDeptForSentBack(DepartmenetType);
        }

        public DataSet BindDept_DCUser(string Department)
        {
            return m_GrievanceDAL.BindDept_DCUser(Department);
        }

        public DataTable GetDataForConfirmReceipt(string Flag)
        {
            return m_GrievanceDAL.GetDataForConfirmReceipt(Flag);
        }

        public DataTable GetRIViewStatus(string Flag)
        {
            return m_GrievanceDAL.GetRIViewStatus(Flag);
        }

        public DataTable GetSMSSendData()
        {
            return m_GrievanceDAL.GetSMSSendData();
        }

        /// <summary>
        /// Calls the DAL's GetGrievanceType, while GetGrievanceTypes further down calls a different
        /// DAL method, so the two wrappers are not the same call.
        /// </summary>
        public DataTable GetGrievanceType ()
        {
            return m_GrievanceDAL.GetGrievanceType();
        }

        public DataTable GetConstituency()
        {
            return m_GrievanceDAL.GetConstituency();
        }

        public DataTable GetRegion()
        {
            return m_GrievanceDAL.GetRegion();
        }

        /// <summary>
        /// Has the same argument shape as InsertGrievance but reaches a separate DAL method.
        /// </summary>
        public DataTable InsertCPGRAMSData(Grievance_DT objGrievance_DT, string[] AFields)
        {
            return m_GrievanceDAL.InsertCPGRAMSData(objGrievance_DT, AFields);
        }

        public DataTable GetGrievanceMovement(string Flag, string AppID)
        {
            return m_GrievanceDAL.GetGrievanceMovement(Flag, AppID);
        }

        public DataTable ConfirmReceipt(string RegNo, string Status)
        {
            return m_GrievanceDAL.ConfirmReceipt(RegNo, Status);
        }

        public DataTable GetGrievanceTypes()
        {
            return m_GrievanceDAL.GetGrievanceTypes();
        }

        public DataTable GetSubGrievanceTypes(string GrievanceID)
        {
            return m_GrievanceDAL.GetSubGrievanceTypes(GrievanceID);
        }

        /// <summary>
        /// All six arguments, including the RIViewStatusResult_DT object, are forwarded in this
        /// exact order.
        /// </summary>
        public DataTable InsertRIViewStatusData(string AppID, string JsonData, string objReply, string RegNo, string EmailOrMobile, RIViewStatusResult_DT p_RIViewStatusResult_DT)
        {
            return m_GrievanceDAL.InsertRIViewStatusData(AppID, JsonData, objReply, RegNo, EmailOrMobile, p_RIViewStatusResult_DT);
        }

        public DataTable GetDeptUserDistrictCode (string LoginID)
        {
            return m_GrievanceDAL.GetDeptUserDistrictCode(LoginID);
        }

        public DataTable GetCPGRAMSCases(string GType)
        {
            return m_GrievanceDAL.GetCPGRAMSCases(GType);
        }

        public DataTable SaveCaseReportReply(string AppID, string RegNo, string Request, string Response)
        {
            return m_GrievanceDAL.SaveCaseReportReply(AppID, RegNo, Request, Response);
        }

        public DataTable InsertRIData (string AppID, string Request, string Reply, string RegNo, string Status)
        {
            return m_GrievanceDAL.InsertRIData(AppID, Request, Reply, RegNo, Status);
        }

        /// <summary>
        /// Takes the same FC_DT and AFields pair as InsertFCData below, but each goes to its own
        /// DAL method.
        /// </summary>
        public DataTable InsertGetFinalClosureData(FC_DT objFC_DT, string[] AFields)
        {
            return m_GrievanceDAL.InsertGetFinalClosureData(objFC_DT, AFields);
        }

        public DataTable InsertFCData(FC_DT objFC_DT, string[] AFields)
        {
            return m_GrievanceDAL.InsertFCData(objFC_DT, AFields);
        }
        
        public DataTable SaveGrievanceMovementResponse(string AppID, string RegNo, string Request, string Response)
        {
            return m_GrievanceDAL.SaveGrievanceMovementResponse(AppID, RegNo, Request, Response);
        }

        public DataTable InsertSRCData(string AppID, string Request, string Reply, string RegNo, string Status)
        {
            return m_GrievanceDAL.InsertSRCData(AppID, Request, Reply, RegNo, Status);
        }

        public DataTable GetConfirmClosureList()
        {
            return m_GrievanceDAL.GetConfirmClosureList();
        }

        public DataTable InsertCCData(CC_DT objCC_DT, string[] AFields)
        {
            return m_GrievanceDAL.InsertCCData(objCC_DT, AFields);
        }

        /// <summary>
        /// Role and DistrictCode are forwarded as given; this layer does not compare them with the
        /// login.
        /// </summary>
        public DataTable GetDCSubUser (string LoginID, string Role,string DistrictCode)
        {
            return m_GrievanceDAL.GetDCSubUser(LoginID,Role,DistrictCode);
        }

        public DataTable SendReturnCases_GetLastAction(string Flag, string Param1)
        {
            return m_GrievanceDAL.SendReturnCases_GetLastAction(Flag, Param1);
        }

        /// <summary>
        /// IsSent and RIStatus stay strings here. Any parsing or allowed values are left to the
        /// DAL.
        /// </summary>
        public DataTable UpdateRIStatus (string AppID, string IsSent, string RIStatus)
        {
            return m_GrievanceDAL.UpdateRIStatus(AppID, IsSent, RIStatus);
        }
    }
}
