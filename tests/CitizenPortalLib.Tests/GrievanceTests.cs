/*
 * Tests lodging grievances and the lists built from lodged ones: field-by-field storage, the SMS
 * job's one-time pickup, region and type lists, and their seeded lookups. The Lodge helper sends
 * four named fields and returns the new AppID.
 */
using System;
using System.Data;
using CitizenPortalLib.BLL;
using CitizenPortalLib.DataStructs;
using Xunit;
using static CitizenPortalLib.Tests.TableValues;

namespace CitizenPortalLib.Tests
{
    public class GrievanceTests
    {
        private GrievanceBLL m_GrievanceBLL = new GrievanceBLL();

        private string Lodge(string ApplicantName, string GrievanceType, string Region)
        {
            Grievance_DT objGrievance_DT = new Grievance_DT { ApplicantName = ApplicantName, MobileNo = "9419000000", GrievanceType = GrievanceType, Region = Region };
            DataTable Lodged = m_GrievanceBLL.InsertGrievance(objGrievance_DT, new[] { "ApplicantName", "MobileNo", "GrievanceType", "Region" });
            return Column(Lodged, "AppID")[0];
        }

        [Fact]
        public void LodgedGrievanceReadsBackWithOnlyItsAFields()
        {
            // EmailID is set here but left out of the field list, so the read-back below expects
            // DBNull for it, because only named fields are stored.
            Grievance_DT objGrievance_DT = new Grievance_DT
            {
                ApplicantName = "Asha Devi",
                MobileNo = "9419012345",
                EmailID = "asha@example.org",
                GrievanceType = "Water Supply",
                Region = "Jammu",
                GrievanceDetail = "No water for a week",
            };
            DataTable Lodged = m_GrievanceBLL.InsertGrievance(objGrievance_DT, new[] { "ApplicantName", "MobileNo", "GrievanceType", "Region", "GrievanceDetail" });
            string AppID = Column(Lodged, "AppID")[0];

            DataRow Detail = m_GrievanceBLL.GetGrievanceAppDetail("Grievance", AppID).Tables["AppDetails"].Rows[0];
            Assert.Equal("Asha Devi", Detail["ApplicantName"]);
            Assert.Equal("No water for a week", Detail["GrievanceDetail"]);
            Assert.Equal(DBNull.Value, Detail["EmailID"]);
        }

        [Fact]
        public void SMSJobGivesANewGrievanceOnce()
        {
            string AppID = Lodge("Ravi Kumar", "Electricity", "Jammu");

            // The first call is expected to include the new grievance and the second not to, so
            // the job sees each grievance only once.
            Assert.Contains(AppID, Column(m_GrievanceBLL.GetSMSSendData(), "AppID"));
            Assert.DoesNotContain(AppID, Column(m_GrievanceBLL.GetSMSSendData(), "AppID"));
        }

        [Fact]
        public void RegionsListTheirDistrictsAndLodgedRegions()
        {
            // Expects exactly these two districts, in this order, from the seeded data for region
            // code "1".
            Assert.Equal(new[] { "Jammu", "Kathua" }, Column(m_GrievanceBLL.GetJKDistrict("1"), "DistrictName"));

            Lodge("Mohd Yousuf", "Electricity", "Kashmir");
            Assert.Contains("Kashmir", Column(m_GrievanceBLL.GetRegion(), "Region"));
        }

        [Fact]
        public void GrievanceTypesSubtypesAndLodgedTypesWithoutBlanks()
        {
            DataTable Types = m_GrievanceBLL.GetGrievanceTypes();
            Assert.Equal(new[] { "Electricity", "Water Supply" }, Column(Types, "GrievanceType"));
            // The subtypes are asked for by the GrievanceID of the first type listed.
            Assert.Equal(new[] { "Billing", "Power Cut" }, Column(m_GrievanceBLL.GetSubGrievanceTypes(Column(Types, "GrievanceID")[0]), "SubGrievanceType"));

            // One grievance is lodged with an empty region and one with a null type and region.
            // Neither blank is expected to appear in the lodged type or region lists.
            Lodge("Sunita Sharma", "Roads", "");
            Lodge("Sunita Sharma", null, null);
            string[] Lodged = Column(m_GrievanceBLL.GetGrievanceType(), "GrievanceType");
            Assert.Contains("Roads", Lodged);
            Assert.All(Lodged, Type => Assert.False(string.IsNullOrEmpty(Type)));
            Assert.All(Column(m_GrievanceBLL.GetRegion(), "Region"), Region => Assert.False(string.IsNullOrEmpty(Region)));
        }
    }
}
