/*
 * Tests cases taken in under a registration number as they move on: receipt confirmation, reply
 * and its status, exchanges saved by kind, and final closures awaiting confirmation. The tests
 * share one database, so each works with its own registration number and checks for its own AppID
 * with Contains or DoesNotContain rather than exact row counts.
 */
using System;
using System.Data;
using CitizenPortalLib.BLL;
using CitizenPortalLib.DataStructs;
using Xunit;
using static CitizenPortalLib.Tests.TableValues;

namespace CitizenPortalLib.Tests
{
    public class CPGRAMSTests
    {
        private GrievanceBLL m_GrievanceBLL = new GrievanceBLL();

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own number. The "N"
        /// format adds 32 hex digits with no hyphens, which keeps the value free of quotes for the
        /// Select filter below.
        /// </summary>
        private string m_RegNo = "DARPG/E/" + Guid.NewGuid().ToString("N");

        private DataTable TakeIn(string ApplicantName)
        {
            Grievance_DT objGrievance_DT = new Grievance_DT { CPGRAMSRegNo = m_RegNo, ApplicantName = ApplicantName, GrievanceDetail = "Pension not paid" };
            // Only the three named fields are listed for the insert; the AppID column of the
            // returned table identifies the case.
            return m_GrievanceBLL.InsertCPGRAMSData(objGrievance_DT, new[] { "CPGRAMSRegNo", "ApplicantName", "GrievanceDetail" });
        }

        [Fact]
        public void CaseTakenInIsConfirmedThenAwaitsReply()
        {
            string AppID = Column(TakeIn("Kamla Devi"), "AppID")[0];
            Assert.Contains(AppID, Column(m_GrievanceBLL.GetDataForConfirmReceipt("ConfirmReceipt"), "AppID"));

            // Confirming receipt by registration number is what the test expects to move the case
            // out of the "ConfirmReceipt" list and into the "Reply" list.
            m_GrievanceBLL.ConfirmReceipt(m_RegNo, "Received");
            Assert.DoesNotContain(AppID, Column(m_GrievanceBLL.GetDataForConfirmReceipt("ConfirmReceipt"), "AppID"));
            Assert.Contains(AppID, Column(m_GrievanceBLL.GetCPGRAMSCases("Reply"), "AppID"));
        }

        [Fact]
        public void CaseTakenInAgainIsUpdatedNotAdded()
        {
            string AppID = Column(TakeIn("Kamla Devi"), "AppID")[0];
            // A second take-in with the same number is expected to return the same AppID and
            // overwrite the name, leaving a single row for that number.
            Assert.Equal(AppID, Column(TakeIn("Kamla Devi Sharma"), "AppID")[0]);

            DataRow[] Cases = m_GrievanceBLL.GetDataForConfirmReceipt("ConfirmReceipt").Select("CPGRAMSRegNo = '" + m_RegNo + "'");
            Assert.Equal("Kamla Devi Sharma", Assert.Single(Cases)["ApplicantName"]);
        }

        [Fact]
        public void ReplySentShowsInViewStatusAndItsStatusIsKeptWhole()
        {
            string AppID = Column(TakeIn("Bashir Ahmad"), "AppID")[0];
            m_GrievanceBLL.ConfirmReceipt(m_RegNo, "Received");
            Assert.Equal(new[] { "RI" }, Column(m_GrievanceBLL.InsertRIData(AppID, "<reply/>", "OK", m_RegNo, "Submitted"), "Kind"));

            // Once the status is set to "1", the case is expected under "ViewStatus" and no longer
            // among the cases awaiting a reply.
            m_GrievanceBLL.UpdateRIStatus(AppID, "1", "Submitted");
            Assert.Contains(AppID, Column(m_GrievanceBLL.GetRIViewStatus("ViewStatus"), "AppID"));
            Assert.DoesNotContain(AppID, Column(m_GrievanceBLL.GetCPGRAMSCases("Reply"), "AppID"));

            RIViewStatusResult_DT Result = new RIViewStatusResult_DT { RegistrationNumber = m_RegNo, CurrentStatus = "Under process" };
            // The stored row is expected to keep the JSON text exactly as sent, keep the reply,
            // and take CurrentStatus from Result.
            DataRow Stored = m_GrievanceBLL.InsertRIViewStatusData(AppID, "{\"status\":\"Under process\"}", "Viewed", m_RegNo, "9419000000", Result).Rows[0];
            Assert.Equal("{\"status\":\"Under process\"}", Stored["JsonData"]);
            Assert.Equal("Viewed", Stored["Reply"]);
            Assert.Equal("Under process", Stored["CurrentStatus"]);
        }

        [Fact]
        public void ExchangesComeBackByKindAndTheNewestIsTheLastAction()
        {
            // A fresh AppID with no taken-in case, so the three exchanges below are the only ones
            // stored under it.
            string AppID = Guid.NewGuid().ToString("N");
            m_GrievanceBLL.SaveGrievanceMovementResponse(AppID, m_RegNo, "movement request", "movement response");
            m_GrievanceBLL.SaveCaseReportReply(AppID, m_RegNo, "report request", "report response");
            m_GrievanceBLL.InsertSRCData(AppID, "return request", "return reply", m_RegNo, "Returned");

            Assert.Equal(new[] { "movement response" }, Column(m_GrievanceBLL.GetGrievanceMovement("Movement", AppID), "Response"));
            Assert.Equal(new[] { "report request" }, Column(m_GrievanceBLL.GetGrievanceMovement("CaseReport", AppID), "Request"));
            // The return-cases exchange is saved last, so it is the one expected as the last
            // action.
            Assert.Equal(new[] { "SRC" }, Column(m_GrievanceBLL.SendReturnCases_GetLastAction("LastAction", AppID), "Kind"));
        }

        [Fact]
        public void UnknownFlagGivesNoRows()
        {
            TakeIn("Kamla Devi");
            // A case exists, yet a flag the lists do not know is expected to give no rows.
            Assert.Empty(m_GrievanceBLL.GetCPGRAMSCases("Pending").Rows);
        }

        [Fact]
        public void FinalClosuresAreListedUntilConfirmed()
        {
            string[] FCFields = new[] { "GrievanceReferenceNumber", "GrievanceRegistrationNumber", "ClosingRemarks" };
            // A second registration number, distinct from m_RegNo, for the closure that is fetched
            // rather than sent.
            string FetchedRegNo = m_RegNo + "/1";
            m_GrievanceBLL.InsertGetFinalClosureData(new FC_DT { GrievanceReferenceNumber = "R1", GrievanceRegistrationNumber = FetchedRegNo, ClosingRemarks = "Paid" }, FCFields);
            m_GrievanceBLL.InsertFCData(new FC_DT { GrievanceReferenceNumber = "R2", GrievanceRegistrationNumber = m_RegNo, ClosingRemarks = "Resolved" }, FCFields);
            Assert.Contains(FetchedRegNo, Column(m_GrievanceBLL.GetConfirmClosureList(), "GrievanceRegistrationNumber"));
            Assert.Contains(m_RegNo, Column(m_GrievanceBLL.GetConfirmClosureList(), "GrievanceRegistrationNumber"));

            // Confirming closure R2 is expected to remove only m_RegNo from the list, while the
            // fetched closure stays listed.
            m_GrievanceBLL.InsertCCData(new CC_DT { GrievanceReferenceNumber = "R2", RegistrationNumber = m_RegNo, Result = "Confirmed" }, new[] { "GrievanceReferenceNumber", "RegistrationNumber", "Result" });
            string[] Listed = Column(m_GrievanceBLL.GetConfirmClosureList(), "GrievanceRegistrationNumber");
            Assert.Contains(FetchedRegNo, Listed);
            Assert.DoesNotContain(m_RegNo, Listed);
        }
    }
}
