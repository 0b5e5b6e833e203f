-- The CitizenPortal database behind GrievanceDAL, for PostgreSQL: the tables, one function per
-- stored procedure and a small seed of master data. A procedure's parameters are named as the DAL
-- names them without the "@", and every value arrives as text.
CREATE SCHEMA dbo;
SET search_path = dbo;

-- The DAL's given SQL calls ISNULL(a, b).
CREATE FUNCTION isnull(a anyelement, b anyelement) RETURNS anyelement
AS $$ SELECT coalesce(a, b) $$ LANGUAGE sql IMMUTABLE;

-------------------------------------------------------------------------------------------------
-- Places
-------------------------------------------------------------------------------------------------
CREATE TABLE StateTb (
    statecode text PRIMARY KEY,
    statename text NOT NULL
);

CREATE FUNCTION GetStateSP() RETURNS TABLE (statecode text, statename text)
AS $$ SELECT statecode, statename FROM StateTb ORDER BY statename $$ LANGUAGE sql;

INSERT INTO StateTb VALUES ('01', 'Jammu and Kashmir'), ('02', 'Ladakh');

CREATE TABLE RegionTb (
    regioncode text PRIMARY KEY,
    regionname text NOT NULL
);

CREATE TABLE DistrictTb (
    districtcode text NOT NULL,
    langid text NOT NULL,
    statecode text NOT NULL REFERENCES StateTb,
    regioncode text REFERENCES RegionTb,
    districtname text NOT NULL,
    PRIMARY KEY (districtcode, langid)
);

CREATE TABLE SubDistrictTb (
    subdistrictcode text NOT NULL,
    langid text NOT NULL,
    districtcode text NOT NULL,
    subdistrictname text NOT NULL,
    PRIMARY KEY (subdistrictcode, langid)
);

CREATE TABLE PanchayatTb (
    panchayatcode text NOT NULL,
    langid text NOT NULL,
    subdistrictcode text NOT NULL,
    panchayatname text NOT NULL,
    PRIMARY KEY (panchayatcode, langid)
);

CREATE TABLE ConstituencyTb (
    constituencycode text PRIMARY KEY,
    constituencyname text NOT NULL
);

CREATE FUNCTION GetDistrictSP("StateCode" text, "LangID" text) RETURNS TABLE (districtcode text, districtname text)
AS $$
    SELECT districtcode, districtname FROM DistrictTb
    WHERE statecode = "StateCode" AND langid = "LangID" ORDER BY districtname
$$ LANGUAGE sql;

CREATE FUNCTION GetJKDistrictSP("RegionCode" text) RETURNS TABLE (districtcode text, districtname text)
AS $$
    SELECT DISTINCT districtcode, districtname FROM DistrictTb
    WHERE regioncode = "RegionCode" ORDER BY districtname
$$ LANGUAGE sql;

CREATE FUNCTION GetBlockSP("DistrictCode" text, "LangID" text) RETURNS TABLE (subdistrictcode text, subdistrictname text)
AS $$
    SELECT subdistrictcode, subdistrictname FROM SubDistrictTb
    WHERE districtcode = "DistrictCode" AND langid = "LangID" ORDER BY subdistrictname
$$ LANGUAGE sql;

CREATE FUNCTION GetPanchayatSP("SubDistrictCode" text, "LangID" text) RETURNS TABLE (panchayatcode text, panchayatname text)
AS $$
    SELECT panchayatcode, panchayatname FROM PanchayatTb
    WHERE subdistrictcode = "SubDistrictCode" AND langid = "LangID" ORDER BY panchayatname
$$ LANGUAGE sql;

CREATE FUNCTION GetConstituencySP() RETURNS TABLE (constituencycode text, constituencyname text)
AS $$ SELECT constituencycode, constituencyname FROM ConstituencyTb ORDER BY constituencyname $$ LANGUAGE sql;

INSERT INTO RegionTb VALUES ('1', 'Jammu'), ('2', 'Kashmir');
INSERT INTO DistrictTb VALUES
    ('101', '1', '01', '1', 'Jammu'),
    ('102', '1', '01', '1', 'Kathua'),
    ('103', '1', '01', '2', 'Srinagar'),
    ('201', '1', '02', NULL, 'Leh');
INSERT INTO SubDistrictTb VALUES
    ('1011', '1', '101', 'Bishnah'),
    ('1012', '1', '101', 'R S Pura'),
    ('1031', '1', '103', 'Srinagar North');
INSERT INTO PanchayatTb VALUES
    ('10111', '1', '1011', 'Arnia'),
    ('10112', '1', '1011', 'Kotli Arjun Singh'),
    ('10121', '1', '1012', 'Suchetgarh');
INSERT INTO ConstituencyTb VALUES ('1', 'Jammu East'), ('2', 'Kathua'), ('3', 'Srinagar');

-------------------------------------------------------------------------------------------------
-- Grievance types
-------------------------------------------------------------------------------------------------
CREATE TABLE GrievanceTypeTb (
    grievanceid text PRIMARY KEY,
    grievancetype text NOT NULL
);

CREATE TABLE SubGrievanceTypeTb (
    subgrievanceid text PRIMARY KEY,
    grievanceid text NOT NULL REFERENCES GrievanceTypeTb,
    subgrievancetype text NOT NULL
);

CREATE FUNCTION GetGrievanceTypeSP() RETURNS TABLE (grievanceid text, grievancetype text)
AS $$ SELECT grievanceid, grievancetype FROM GrievanceTypeTb ORDER BY grievancetype $$ LANGUAGE sql;

CREATE FUNCTION GetSubGrievanceTypeSP("GrievanceID" text) RETURNS TABLE (subgrievanceid text, subgrievancetype text)
AS $$
    SELECT subgrievanceid, subgrievancetype FROM SubGrievanceTypeTb
    WHERE grievanceid = "GrievanceID" ORDER BY subgrievancetype
$$ LANGUAGE sql;

INSERT INTO GrievanceTypeTb VALUES ('1', 'Electricity'), ('2', 'Water Supply');
INSERT INTO SubGrievanceTypeTb VALUES
    ('11', '1', 'Billing'),
    ('12', '1', 'Power Cut'),
    ('21', '2', 'Contaminated Water'),
    ('22', '2', 'No Supply');

-------------------------------------------------------------------------------------------------
-- Departments and their users
-------------------------------------------------------------------------------------------------
CREATE TABLE DepartmentTb (
    deptcode text PRIMARY KEY,
    deptname text NOT NULL,
    depttype text NOT NULL
);

CREATE TABLE DeptUserTb (
    loginid text PRIMARY KEY,
    username text NOT NULL,
    deptcode text NOT NULL REFERENCES DepartmentTb,
    districtcode text,
    role text NOT NULL,
    parentloginid text REFERENCES DeptUserTb
);

-- The departments whose name starts with Prefix, in any case; an empty Prefix gives every department.
CREATE FUNCTION GetDeptListNewSP("Prefix" text) RETURNS TABLE (deptcode text, deptname text)
AS $$ SELECT deptcode, deptname FROM DepartmentTb WHERE deptname ILIKE "Prefix" || '%' ORDER BY deptname $$ LANGUAGE sql;

CREATE FUNCTION GetDeptNameForSentBackUserSP("DepartmentType" text) RETURNS TABLE (deptcode text, deptname text)
AS $$
    SELECT deptcode, deptname FROM DepartmentTb WHERE depttype = "DepartmentType" ORDER BY deptname
$$ LANGUAGE sql;

-- Two result sets: the districts in which the department has users, then their regions.
CREATE FUNCTION GetDCUserSP("Department" text) RETURNS SETOF refcursor
AS $$
DECLARE
    districts refcursor;
    regions refcursor;
BEGIN
    OPEN districts FOR
        SELECT DISTINCT d.districtcode, d.districtname FROM DistrictTb d
        JOIN DeptUserTb u ON u.districtcode = d.districtcode
        WHERE u.deptcode = "Department" ORDER BY d.districtname;
    RETURN NEXT districts;
    OPEN regions FOR
        SELECT DISTINCT r.regioncode, r.regionname FROM RegionTb r
        JOIN DistrictTb d ON d.regioncode = r.regioncode
        JOIN DeptUserTb u ON u.districtcode = d.districtcode
        WHERE u.deptcode = "Department" ORDER BY r.regionname;
    RETURN NEXT regions;
END
$$ LANGUAGE plpgsql;

CREATE FUNCTION GetDeptUserDistrictCodeSP("LoginID" text) RETURNS TABLE (districtcode text)
AS $$ SELECT districtcode FROM DeptUserTb WHERE loginid = "LoginID" $$ LANGUAGE sql;

CREATE FUNCTION GetDCSubUserSP("LoginID" text, "Role" text, "DistrictCode" text)
RETURNS TABLE (loginid text, username text, role text, districtcode text)
AS $$
    SELECT loginid, username, role, districtcode FROM DeptUserTb
    WHERE parentloginid = "LoginID" AND role = "Role" AND districtcode = "DistrictCode" ORDER BY loginid
$$ LANGUAGE sql;

INSERT INTO DepartmentTb VALUES
    ('D01', 'Health', 'Administrative'),
    ('D02', 'Education', 'Administrative'),
    ('D03', 'Deputy Commissioner', 'District');
INSERT INTO DeptUserTb VALUES
    ('health.jammu', 'Health Officer Jammu', 'D01', '101', 'DC', NULL),
    ('health.srinagar', 'Health Officer Srinagar', 'D01', '103', 'DC', NULL),
    ('health.jammu.bmo', 'Block Medical Officer Bishnah', 'D01', '101', 'BMO', 'health.jammu'),
    ('health.jammu.cmo', 'Chief Medical Officer Jammu', 'D01', '101', 'CMO', 'health.jammu'),
    ('education.kathua', 'Education Officer Kathua', 'D02', '102', 'DC', NULL);
-------------------------------------------------------------------------------------------------
-- Grievances. A CPGRAMS case is a grievance with cpgramsregno set.
-------------------------------------------------------------------------------------------------
CREATE SEQUENCE AppIDSeq START 1001;

CREATE TABLE GrievanceFormTb (
    appid text PRIMARY KEY DEFAULT nextval('AppIDSeq')::text,
    department text,
    otherdepartment text,
    applicantname text,
    gender text,
    mobileno text,
    emailid text,
    citizentype text,
    grievancetype text,
    othergrievance text,
    address1 text,
    address2 text,
    address3 text,
    country text,
    othercountry text,
    statecode text,
    districtcode text,
    constituency text,
    pincode text,
    jsondata text,
    otherdistrict text,
    lodgedearlier text,
    grievanceid text,
    grievancedate text,
    grievancemobile text,
    grievancedetail text,
    uploadedfile text,
    aadhaar text,
    createdby text,
    age text,
    region text,
    isanonymous text,
    cpgramsregno text,
    otherstate text,
    phoneno text,
    trtu text,
    language text,
    letterno text,
    dateofreceipt text,
    letterdate text,
    grievancetypeid text,
    createdon text,
    jurisdiction text,
    -- The case state: the SMS job, and the receipt and reply of a CPGRAMS case.
    smssent text,
    receiptstatus text,
    risent text,
    ristatus text
);
CREATE UNIQUE INDEX GrievanceFormCPGRAMSRegNoIx ON GrievanceFormTb (cpgramsregno);

CREATE FUNCTION InsertGrievanceSP(
    "Department" text DEFAULT NULL,
    "OtherDepartment" text DEFAULT NULL,
    "ApplicantName" text DEFAULT NULL,
    "Gender" text DEFAULT NULL,
    "MobileNo" text DEFAULT NULL,
    "EmailID" text DEFAULT NULL,
    "CitizenType" text DEFAULT NULL,
    "GrievanceType" text DEFAULT NULL,
    "OtherGrievance" text DEFAULT NULL,
    "Address1" text DEFAULT NULL,
    "Address2" text DEFAULT NULL,
    "Address3" text DEFAULT NULL,
    "Country" text DEFAULT NULL,
    "OtherCountry" text DEFAULT NULL,
    "StateCode" text DEFAULT NULL,
    "DistrictCode" text DEFAULT NULL,
    "Constituency" text DEFAULT NULL,
    "Pincode" text DEFAULT NULL,
    "JSONData" text DEFAULT NULL,
    "OtherDistrict" text DEFAULT NULL,
    "LodgedEarlier" text DEFAULT NULL,
    "GrievanceID" text DEFAULT NULL,
    "GrievanceDate" text DEFAULT NULL,
    "GrievanceMobile" text DEFAULT NULL,
    "GrievanceDetail" text DEFAULT NULL,
    "UploadedFile" text DEFAULT NULL,
    "Aadhaar" text DEFAULT NULL,
    "CreatedBy" text DEFAULT NULL,
    "Age" text DEFAULT NULL,
    "Region" text DEFAULT NULL,
    "IsAnonymous" text DEFAULT NULL,
    "CPGRAMSRegNo" text DEFAULT NULL,
    "OtherState" text DEFAULT NULL,
    "PhoneNo" text DEFAULT NULL,
    "TRTU" text DEFAULT NULL,
    "Language" text DEFAULT NULL,
    "LetterNo" text DEFAULT NULL,
    "DateOfReceipt" text DEFAULT NULL,
    "LetterDate" text DEFAULT NULL,
    "GrievanceTypeID" text DEFAULT NULL,
    "CreatedOn" text DEFAULT NULL,
    "Jurisdiction" text DEFAULT NULL
) RETURNS SETOF GrievanceFormTb
AS $$
    INSERT INTO GrievanceFormTb (
        department, otherdepartment, applicantname, gender, mobileno, emailid, citizentype,
        grievancetype, othergrievance, address1, address2, address3, country, othercountry,
        statecode, districtcode, constituency, pincode, jsondata, otherdistrict, lodgedearlier,
        grievanceid, grievancedate, grievancemobile, grievancedetail, uploadedfile, aadhaar,
        createdby, age, region, isanonymous, cpgramsregno, otherstate, phoneno, trtu, language,
        letterno, dateofreceipt, letterdate, grievancetypeid, createdon, jurisdiction
    ) VALUES (
        "Department", "OtherDepartment", "ApplicantName", "Gender", "MobileNo", "EmailID",
        "CitizenType", "GrievanceType", "OtherGrievance", "Address1", "Address2", "Address3",
        "Country", "OtherCountry", "StateCode", "DistrictCode", "Constituency", "Pincode",
        "JSONData", "OtherDistrict", "LodgedEarlier", "GrievanceID", "GrievanceDate",
        "GrievanceMobile", "GrievanceDetail", "UploadedFile", "Aadhaar", "CreatedBy", "Age",
        "Region", "IsAnonymous", "CPGRAMSRegNo", "OtherState", "PhoneNo", "TRTU", "Language",
        "LetterNo", "DateOfReceipt", "LetterDate", "GrievanceTypeID", "CreatedOn", "Jurisdiction"
    ) RETURNING *
$$ LANGUAGE sql;

-- Takes a CPGRAMS case in: a new grievance, or an update of the one that has its CPGRAMSRegNo.
CREATE FUNCTION InsertCPGRAMSDataSP(
    "Department" text DEFAULT NULL,
    "OtherDepartment" text DEFAULT NULL,
    "ApplicantName" text DEFAULT NULL,
    "Gender" text DEFAULT NULL,
    "MobileNo" text DEFAULT NULL,
    "EmailID" text DEFAULT NULL,
    "CitizenType" text DEFAULT NULL,
    "GrievanceType" text DEFAULT NULL,
    "OtherGrievance" text DEFAULT NULL,
    "Address1" text DEFAULT NULL,
    "Address2" text DEFAULT NULL,
    "Address3" text DEFAULT NULL,
    "Country" text DEFAULT NULL,
    "OtherCountry" text DEFAULT NULL,
    "StateCode" text DEFAULT NULL,
    "DistrictCode" text DEFAULT NULL,
    "Constituency" text DEFAULT NULL,
    "Pincode" text DEFAULT NULL,
    "JSONData" text DEFAULT NULL,
    "OtherDistrict" text DEFAULT NULL,
    "LodgedEarlier" text DEFAULT NULL,
    "GrievanceID" text DEFAULT NULL,
    "GrievanceDate" text DEFAULT NULL,
    "GrievanceMobile" text DEFAULT NULL,
    "GrievanceDetail" text DEFAULT NULL,
    "UploadedFile" text DEFAULT NULL,
    "Aadhaar" text DEFAULT NULL,
    "CreatedBy" text DEFAULT NULL,
    "Age" text DEFAULT NULL,
    "Region" text DEFAULT NULL,
    "IsAnonymous" text DEFAULT NULL,
    "CPGRAMSRegNo" text DEFAULT NULL,
    "OtherState" text DEFAULT NULL,
    "PhoneNo" text DEFAULT NULL,
    "TRTU" text DEFAULT NULL,
    "Language" text DEFAULT NULL,
    "LetterNo" text DEFAULT NULL,
    "DateOfReceipt" text DEFAULT NULL,
    "LetterDate" text DEFAULT NULL,
    "GrievanceTypeID" text DEFAULT NULL,
    "CreatedOn" text DEFAULT NULL,
    "Jurisdiction" text DEFAULT NULL
) RETURNS SETOF GrievanceFormTb
AS $$
    INSERT INTO GrievanceFormTb (
        department, otherdepartment, applicantname, gender, mobileno, emailid, citizentype,
        grievancetype, othergrievance, address1, address2, address3, country, othercountry,
        statecode, districtcode, constituency, pincode, jsondata, otherdistrict, lodgedearlier,
        grievanceid, grievancedate, grievancemobile, grievancedetail, uploadedfile, aadhaar,
        createdby, age, region, isanonymous, cpgramsregno, otherstate, phoneno, trtu, language,
        letterno, dateofreceipt, letterdate, grievancetypeid, createdon, jurisdiction
    ) VALUES (
        "Department", "OtherDepartment", "ApplicantName", "Gender", "MobileNo", "EmailID",
        "CitizenType", "GrievanceType", "OtherGrievance", "Address1", "Address2", "Address3",
        "Country", "OtherCountry", "StateCode", "DistrictCode", "Constituency", "Pincode",
        "JSONData", "OtherDistrict", "LodgedEarlier", "GrievanceID", "GrievanceDate",
        "GrievanceMobile", "GrievanceDetail", "UploadedFile", "Aadhaar", "CreatedBy", "Age",
        "Region", "IsAnonymous", "CPGRAMSRegNo", "OtherState", "PhoneNo", "TRTU", "Language",
        "LetterNo", "DateOfReceipt", "LetterDate", "GrievanceTypeID", "CreatedOn", "Jurisdiction"
    ) ON CONFLICT (cpgramsregno) DO UPDATE SET (
        department, otherdepartment, applicantname, gender, mobileno, emailid, citizentype,
        grievancetype, othergrievance, address1, address2, address3, country, othercountry,
        statecode, districtcode, constituency, pincode, jsondata, otherdistrict, lodgedearlier,
        grievanceid, grievancedate, grievancemobile, grievancedetail, uploadedfile, aadhaar,
        createdby, age, region, isanonymous, cpgramsregno, otherstate, phoneno, trtu, language,
        letterno, dateofreceipt, letterdate, grievancetypeid, createdon, jurisdiction
    ) = (
        EXCLUDED.department, EXCLUDED.otherdepartment, EXCLUDED.applicantname, EXCLUDED.gender,
        EXCLUDED.mobileno, EXCLUDED.emailid, EXCLUDED.citizentype, EXCLUDED.grievancetype,
        EXCLUDED.othergrievance, EXCLUDED.address1, EXCLUDED.address2, EXCLUDED.address3,
        EXCLUDED.country, EXCLUDED.othercountry, EXCLUDED.statecode, EXCLUDED.districtcode,
        EXCLUDED.constituency, EXCLUDED.pincode, EXCLUDED.jsondata, EXCLUDED.otherdistrict,
        EXCLUDED.lodgedearlier, EXCLUDED.grievanceid, EXCLUDED.grievancedate,
        EXCLUDED.grievancemobile, EXCLUDED.grievancedetail, EXCLUDED.uploadedfile, EXCLUDED.aadhaar,
        EXCLUDED.createdby, EXCLUDED.age, EXCLUDED.region, EXCLUDED.isanonymous,
        EXCLUDED.cpgramsregno, EXCLUDED.otherstate, EXCLUDED.phoneno, EXCLUDED.trtu,
        EXCLUDED.language, EXCLUDED.letterno, EXCLUDED.dateofreceipt, EXCLUDED.letterdate,
        EXCLUDED.grievancetypeid, EXCLUDED.createdon, EXCLUDED.jurisdiction
    ) RETURNING *
$$ LANGUAGE sql;

-- ServiceID names the portal's grievance service, the only one this schema holds.
CREATE FUNCTION GetGrievanceDataSP("ServiceID" text, "AppID" text) RETURNS SETOF GrievanceFormTb
AS $$ SELECT * FROM GrievanceFormTb WHERE appid = "AppID" $$ LANGUAGE sql;

-- The grievances not yet sent an SMS, marked sent, so each comes once.
CREATE FUNCTION SendSMSJOBSP() RETURNS TABLE (appid text, mobileno text, applicantname text)
AS $$
    UPDATE GrievanceFormTb SET smssent = '1' WHERE smssent IS NULL
    RETURNING appid, mobileno, applicantname
$$ LANGUAGE sql;

-------------------------------------------------------------------------------------------------
-- CPGRAMS cases and their exchanges
-------------------------------------------------------------------------------------------------
CREATE TABLE CPGRAMSExchangeTb (
    exchangeid bigserial PRIMARY KEY,
    appid text,
    cpgramsregno text,
    kind text NOT NULL,
    request text,
    response text,
    status text,
    time timestamp NOT NULL DEFAULT now()
);

-- Flag picks the list: ConfirmReceipt, cases whose receipt is not confirmed; Reply, receipt
-- confirmed and no reply sent; ViewStatus, reply sent; LastAction, the newest exchange logged for
-- AppID Param1. Any other flag gives no rows. The lists differ in shape, so the one result set
-- comes back through a cursor.
CREATE FUNCTION GetCPGRAMSCasesSP("Flag" text, "Param1" text DEFAULT NULL) RETURNS SETOF refcursor
AS $$
DECLARE
    cases refcursor;
BEGIN
    IF "Flag" = 'LastAction' THEN
        OPEN cases FOR
            SELECT * FROM CPGRAMSExchangeTb WHERE appid = "Param1" ORDER BY exchangeid DESC LIMIT 1;
    ELSE
        OPEN cases FOR
            SELECT appid, cpgramsregno, applicantname, mobileno, grievancedetail, receiptstatus, risent, ristatus
            FROM GrievanceFormTb
            WHERE cpgramsregno IS NOT NULL AND CASE "Flag"
                WHEN 'ConfirmReceipt' THEN receiptstatus IS NULL
                WHEN 'Reply' THEN receiptstatus IS NOT NULL AND risent IS DISTINCT FROM '1'
                WHEN 'ViewStatus' THEN risent = '1'
                ELSE false END
            ORDER BY appid;
    END IF;
    RETURN NEXT cases;
END
$$ LANGUAGE plpgsql;

CREATE FUNCTION UpdateCPGRAMSConfirmReceiptSP("RegNo" text, "Status" text) RETURNS SETOF GrievanceFormTb
AS $$ UPDATE GrievanceFormTb SET receiptstatus = "Status" WHERE cpgramsregno = "RegNo" RETURNING * $$ LANGUAGE sql;

CREATE FUNCTION UpdateRIStatusSP("AppID" text, "IsSent" text, "Status" text) RETURNS SETOF GrievanceFormTb
AS $$ UPDATE GrievanceFormTb SET risent = "IsSent", ristatus = "Status" WHERE appid = "AppID" RETURNING * $$ LANGUAGE sql;

CREATE FUNCTION InsertRIDataSP("AppID" text, "Request" text, "Reply" text, "RegNo" text, "Status" text)
RETURNS SETOF CPGRAMSExchangeTb
AS $$
    INSERT INTO CPGRAMSExchangeTb (appid, cpgramsregno, kind, request, response, status)
    VALUES ("AppID", "RegNo", 'RI', "Request", "Reply", "Status") RETURNING *
$$ LANGUAGE sql;

CREATE FUNCTION InsertSRCDataSP("AppID" text, "Request" text, "Reply" text, "RegNo" text, "Status" text)
RETURNS SETOF CPGRAMSExchangeTb
AS $$
    INSERT INTO CPGRAMSExchangeTb (appid, cpgramsregno, kind, request, response, status)
    VALUES ("AppID", "RegNo", 'SRC', "Request", "Reply", "Status") RETURNING *
$$ LANGUAGE sql;

CREATE FUNCTION InsertGrievanceMovementResponseSP("AppID" text, "CPGRAMSRegNo" text, "CaseRequest" text, "CaseResponse" text)
RETURNS SETOF CPGRAMSExchangeTb
AS $$
    INSERT INTO CPGRAMSExchangeTb (appid, cpgramsregno, kind, request, response)
    VALUES ("AppID", "CPGRAMSRegNo", 'Movement', "CaseRequest", "CaseResponse") RETURNING *
$$ LANGUAGE sql;

CREATE FUNCTION InsertCaseReportSP("AppID" text, "CPGRAMSRegNo" text, "CaseRequest" text, "CaseResponse" text)
RETURNS SETOF CPGRAMSExchangeTb
AS $$
    INSERT INTO CPGRAMSExchangeTb (appid, cpgramsregno, kind, request, response)
    VALUES ("AppID", "CPGRAMSRegNo", 'CaseReport', "CaseRequest", "CaseResponse") RETURNING *
$$ LANGUAGE sql;

CREATE FUNCTION GetGrievanceMovementSP("Flag" text, "AppID" text) RETURNS SETOF CPGRAMSExchangeTb
AS $$ SELECT * FROM CPGRAMSExchangeTb WHERE kind = "Flag" AND appid = "AppID" ORDER BY exchangeid $$ LANGUAGE sql;

-- The status viewed on CPGRAMS, kept whole: the raw JSON and reply with the parsed result.
CREATE TABLE RIViewStatusTb (
    viewid bigserial PRIMARY KEY,
    appid text,
    cpgramsregno text,
    emailormobile text,
    jsondata text,
    reply text,
    registrationnumber text,
    name text,
    dateofreceipt text,
    receivingorg text,
    grievancedetails text,
    grievancedocument text,
    currentstatus text,
    dateofaction text,
    reason text,
    remark text,
    replydocument text,
    rating text,
    ratingtext text,
    toorg text,
    officername text,
    officerdesignation text,
    officeraddress text,
    officeremail text,
    officerphone text,
    time timestamp NOT NULL DEFAULT now()
);

CREATE FUNCTION InsertRIViewStatusDataSP(
    "AppID" text,
    "CPGRAMSRegNo" text,
    "EmailOrMobile" text,
    "JsonData" text,
    "Reply" text,
    "RegistrationNumber" text,
    "Name" text,
    "DateOfReceipt" text,
    "ReceivingOrg" text,
    "GrievanceDetails" text,
    "GrievanceDocument" text,
    "CurrentStatus" text,
    "DateOfAction" text,
    "Reason" text,
    "Remark" text,
    "ReplyDocument" text,
    "Rating" text,
    "RatingText" text,
    "ToOrg" text,
    "OfficerName" text,
    "OfficerDesignation" text,
    "OfficerAddress" text,
    "OfficerEmail" text,
    "OfficerPhone" text
) RETURNS SETOF RIViewStatusTb
AS $$
    INSERT INTO RIViewStatusTb (
        appid, cpgramsregno, emailormobile, jsondata, reply, registrationnumber, name, dateofreceipt,
        receivingorg, grievancedetails, grievancedocument, currentstatus, dateofaction, reason, remark,
        replydocument, rating, ratingtext, toorg, officername, officerdesignation, officeraddress,
        officeremail, officerphone
    ) VALUES (
        "AppID", "CPGRAMSRegNo", "EmailOrMobile", "JsonData", "Reply", "RegistrationNumber", "Name",
        "DateOfReceipt", "ReceivingOrg", "GrievanceDetails", "GrievanceDocument", "CurrentStatus",
        "DateOfAction", "Reason", "Remark", "ReplyDocument", "Rating", "RatingText", "ToOrg",
        "OfficerName", "OfficerDesignation", "OfficerAddress", "OfficerEmail", "OfficerPhone"
    ) RETURNING *
$$ LANGUAGE sql;

-------------------------------------------------------------------------------------------------
-- Closures
-------------------------------------------------------------------------------------------------
-- Final closures: source tells one fetched from CPGRAMS from one the state sends.
CREATE TABLE FinalClosureTb (
    closureid bigserial PRIMARY KEY,
    source text NOT NULL,
    grievancereferencenumber text,
    grievanceregistrationnumber text,
    closingdate text,
    closingremarks text,
    finaldocument text,
    time timestamp NOT NULL DEFAULT now()
);

CREATE TABLE ConfirmClosureTb (
    confirmid bigserial PRIMARY KEY,
    grievancereferencenumber text,
    registrationnumber text,
    result text,
    time timestamp NOT NULL DEFAULT now()
);

CREATE FUNCTION InsertGetFinalClosureDataSP(
    "GrievanceReferenceNumber" text DEFAULT NULL,
    "GrievanceRegistrationNumber" text DEFAULT NULL,
    "ClosingDate" text DEFAULT NULL,
    "ClosingRemarks" text DEFAULT NULL,
    "FinalDocument" text DEFAULT NULL
) RETURNS SETOF FinalClosureTb
AS $$
    INSERT INTO FinalClosureTb (source, grievancereferencenumber, grievanceregistrationnumber, closingdate, closingremarks, finaldocument)
    VALUES ('CPGRAMS', "GrievanceReferenceNumber", "GrievanceRegistrationNumber", "ClosingDate", "ClosingRemarks", "FinalDocument")
    RETURNING *
$$ LANGUAGE sql;

CREATE FUNCTION InsertFCDataSP(
    "GrievanceReferenceNumber" text DEFAULT NULL,
    "GrievanceRegistrationNumber" text DEFAULT NULL,
    "ClosingDate" text DEFAULT NULL,
    "ClosingRemarks" text DEFAULT NULL,
    "FinalDocument" text DEFAULT NULL
) RETURNS SETOF FinalClosureTb
AS $$
    INSERT INTO FinalClosureTb (source, grievancereferencenumber, grievanceregistrationnumber, closingdate, closingremarks, finaldocument)
    VALUES ('State', "GrievanceReferenceNumber", "GrievanceRegistrationNumber", "ClosingDate", "ClosingRemarks", "FinalDocument")
    RETURNING *
$$ LANGUAGE sql;

-- The final closures whose registration number has no confirm-closure yet.
CREATE FUNCTION GetConfirmClosureListSP() RETURNS SETOF FinalClosureTb
AS $$
    SELECT * FROM FinalClosureTb f
    WHERE NOT EXISTS (SELECT 1 FROM ConfirmClosureTb c WHERE c.registrationnumber = f.grievanceregistrationnumber)
    ORDER BY closureid
$$ LANGUAGE sql;

CREATE FUNCTION InsertCCDataSP(
    "GrievanceReferenceNumber" text DEFAULT NULL,
    "RegistrationNumber" text DEFAULT NULL,
    "Result" text DEFAULT NULL
) RETURNS SETOF ConfirmClosureTb
AS $$
    INSERT INTO ConfirmClosureTb (grievancereferencenumber, registrationnumber, result)
    VALUES ("GrievanceReferenceNumber", "RegistrationNumber", "Result") RETURNING *
$$ LANGUAGE sql;
