using System.Data;
using CitizenPortalLib.BLL;
using Xunit;

namespace CitizenPortalLib.Tests
{
    public class LookupTests
    {
        private GrievanceBLL m_GrievanceBLL = new GrievanceBLL();

        [Fact]
        public void GetStateReturnsTheSeededStates()
        {
            DataTable States = m_GrievanceBLL.GetState();

            Assert.Equal(2, States.Rows.Count);
            Assert.Equal("Jammu and Kashmir", States.Rows[0]["StateName"]);
            Assert.Equal("01", States.Rows[0]["StateCode"]);
        }
    }
}
