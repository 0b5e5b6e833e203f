/*
 * Holds one grievance submission: applicant details, address, department, grievance text and
 * references, and letter details. All fields are public and mostly strings. The class does no
 * parsing, so dates and codes stay text.
 */
using System;

namespace CitizenPortalLib.DataStructs
{
    public class Grievance_DT
    {
        public String Department;
        public String OtherDepartment;
        public String ApplicantName;
        public String Gender;
        public String MobileNo;
        public String EmailID;
        public String CitizenType;
        public String GrievanceType;
        public String OtherGrievance;
        public String Address1;
        public String Address2;
        public String Address3;
        public String Country;
        public String OtherCountry;
        public String StateCode;
        public String DistrictCode;
        public String Constituency;
        public String Pincode;
        public String JSONData;
        public String OtherDistrict;
        public String LodgedEarlier;
        public String GrievanceID;
        /// <summary>
        /// GrievanceDate, DateOfReceipt and LetterDate are strings, unlike CreatedOn below.
        /// </summary>
        public String GrievanceDate;
        public String GrievanceMobile;
        public String GrievanceDetail;
        public String UploadedFile;
        public String Aadhaar;
        public String CreatedBy;
        public String Age;
        public String Region;
        public String IsAnonymous;
        public String CPGRAMSRegNo;
        public String OtherState;
        public String PhoneNo;
        public String TRTU;
        public String Language;
        public String LetterNo;
        public String DateOfReceipt;
        public String LetterDate;
        public string GrievanceTypeID;
        /// <summary>
        /// A non-nullable DateTime, so it reads as DateTime.MinValue when never set, not as null.
        /// </summary>
        public DateTime CreatedOn;
        public String Jurisdiction;
    }
}
