/*
 * Walks through the library's main calls in order: prints every state, then the districts of the
 * first state row, lodges a grievance with four named fields, and reads its detail back by the
 * AppID the insert returns. The read-back only works after the insert, since the AppID comes from
 * the insert's result.
 */
using System;
using System.Data;
using CitizenPortalLib.BLL;
using CitizenPortalLib.DataStructs;

namespace GrievanceExample
{
    /// <summary>
    /// Uses the library as the portal's pages do: lists places, lodges a grievance and reads it back.
    /// </summary>
    class Program
    {
        static void Main()
        {
            GrievanceBLL objGrievanceBLL = new GrievanceBLL();

            DataTable States = objGrievanceBLL.GetState();
            foreach (DataRow State in States.Rows)
            {
                Console.WriteLine("State: " + State["StateName"]);
            }

            // Uses the first state row's code, so an empty state table makes Rows[0] throw before
            // any district is asked for.
            foreach (DataRow District in objGrievanceBLL.GetDistrict(States.Rows[0]["StateCode"].ToString()).Rows)
            {
                Console.WriteLine("District of " + States.Rows[0]["StateName"] + ": " + District["DistrictName"]);
            }

            Grievance_DT objGrievance_DT = new Grievance_DT();
            objGrievance_DT.ApplicantName = "Asha Devi";
            objGrievance_DT.MobileNo = "9419012345";
            objGrievance_DT.GrievanceType = "Water Supply";
            objGrievance_DT.GrievanceDetail = "No water supply in the ward for a week";
            // Only the fields named in the array are listed for the insert, so any other field set
            // on the object is left out.
            DataTable Lodged = objGrievanceBLL.InsertGrievance(objGrievance_DT, new string[] { "ApplicantName", "MobileNo", "GrievanceType", "GrievanceDetail" });

            // The detail comes back in the DataSet's "AppDetails" table, and Rows[0] assumes the
            // lookup found the new AppID.
            DataRow AppDetail = objGrievanceBLL.GetGrievanceAppDetail("Grievance", Lodged.Rows[0]["AppID"].ToString()).Tables["AppDetails"].Rows[0];
            Console.WriteLine("AppID: " + AppDetail["AppID"]);
            Console.WriteLine("Applicant: " + AppDetail["ApplicantName"]);
            Console.WriteLine("Grievance: " + AppDetail["GrievanceDetail"]);
        }
    }
}
