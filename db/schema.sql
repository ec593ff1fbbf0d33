CREATE TABLE SysMessage (iRecNo int, iFormid int, iBillRecNo int, iMessagetype int, itype int, sProGUID nvarchar(50), sCheckCancelReason nvarchar(500), iRead int, dinputDate datetime);
CREATE TABLE bscDataBill (iFormid int, sDetailPage nvarchar(200));
CREATE TABLE bscDataBillD (GUID nvarchar(50), sCheckType nvarchar(50));
CREATE TABLE FSysMainMenu (iMenuID int, iFormID int);
CREATE TABLE FSysMainMenuParam (iSystemMenuID int, sParamName nvarchar(50), sParamValue nvarchar(200));
CREATE VIEW View_Yww_SysMessSimple AS SELECT iFormid, iBillRecNo, iRead, itype, dinputDate, sCheckCancelReason FROM SysMessage;
