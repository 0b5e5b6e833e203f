/*
 * Tests the place, constituency and department lookups against seeded data. The place test chains
 * the levels: the first code of one table chooses the rows of the next, from state down to
 * panchayat. Every expected list is compared in order.
 */
using System.Data;
using CitizenPortalLib.BLL;
using Xunit;
using static CitizenPortalLib.Tests.TableValues;

namespace CitizenPortalLib.Tests
{
    public class LookupTests
    {
        private GrievanceBLL m_GrievanceBLL = new GrievanceBLL();

        [Fact]
        public void PlacesFollowEachOtherFromStateToPanchayat()
        {
            DataTable States = m_GrievanceBLL.GetState();
            Assert.Equal(new[] { "Jammu and Kashmir", "Ladakh" }, Column(States, "StateName"));

            DataTable Districts = m_GrievanceBLL.GetDistrict(Column(States, "StateCode")[0]);
            Assert.Equal(new[] { "Jammu", "Kathua", "Srinagar" }, Column(Districts, "DistrictName"));

            DataTable Blocks = m_GrievanceBLL.GetBlock(Column(Districts, "DistrictCode")[0]);
            Assert.Equal(new[] { "Bishnah", "R S Pura" }, Column(Blocks, "SubDistrictName"));

            DataTable Panchayats = m_GrievanceBLL.GetPanchayat(Column(Blocks, "SubDistrictCode")[0]);
            Assert.Equal(new[] { "Arnia", "Kotli Arjun Singh" }, Column(Panchayats, "PanchayatName"));
        }

        [Fact]
        public void CodesThatMatchNothingGiveEmptyTables()
        {
            // Codes that match nothing, including an empty one, are expected to give an empty
            // table rather than an error.
            Assert.Empty(m_GrievanceBLL.GetBlock("").Rows);
            Assert.Empty(m_GrievanceBLL.GetDCSubUser("nobody", "BMO", "101").Rows);
        }

        [Fact]
        public void GetConstituencyListsTheConstituencies()
        {
            Assert.Equal(new[] { "Jammu East", "Kathua", "Srinagar" }, Column(m_GrievanceBLL.GetConstituency(), "ConstituencyName"));
        }

        [Fact]
        public void DepartmentsComeAllOrByType()
        {
            // An empty type is expected to list all departments, and "hea" is expected to match
            // Health alone despite the lower case.
            Assert.Equal(new[] { "Deputy Commissioner", "Education", "Health" }, Column(m_GrievanceBLL.BindDept(""), "DeptName"));
            Assert.Equal(new[] { "Health" }, Column(m_GrievanceBLL.BindDept("hea"), "DeptName"));
            Assert.Equal(new[] { "Education", "Health" }, Column(m_GrievanceBLL.BindDeptForSentBack("Administrative"), "DeptName"));
        }

        [Fact]
        public void DepartmentUsersByDistrictRegionAndRole()
        {
            // One call returns a DataSet whose district and region lists are read by table name.
            DataSet DCUser = m_GrievanceBLL.BindDept_DCUser("D01");
            Assert.Equal(new[] { "Jammu", "Srinagar" }, Column(DCUser.Tables["DistrictList"], "DistrictName"));
            Assert.Equal(new[] { "Jammu", "Kashmir" }, Column(DCUser.Tables["RegionList"], "RegionName"));

            Assert.Equal(new[] { "101" }, Column(m_GrievanceBLL.GetDeptUserDistrictCode("health.jammu"), "DistrictCode"));
            // Sub-users are looked up by parent login, role and district code, and the code used
            // is the same one the previous line expects for that login.
            Assert.Equal(new[] { "health.jammu.bmo" }, Column(m_GrievanceBLL.GetDCSubUser("health.jammu", "BMO", "101"), "LoginID"));
        }
    }
}
