/*
 * Carries grievance reference, registration number and result text as strings.
 */
using System;

namespace CitizenPortalLib.DataStructs
{
    public class CC_DT
    {
        public String GrievanceReferenceNumber;
        public String RegistrationNumber;
        public String Result;
    }
}
