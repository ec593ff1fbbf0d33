/*
 * On the first load with an irecno value, one batched query reads a message row joined to its
 * bill's detail page and check type, and the menu parameters of the iformid form. Values from the
 * first message row go to client script as global variables, and the parameters are joined into
 * query-string text. The grid is then bound to read messages for the same form and bill, newest
 * first. Any exception becomes a client-side alert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class ApprovalPage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so a postback does not reload txbReason and replace text
        // edited in the browser.
        if (!IsPostBack)
        {
            String sIRecNo = Request["irecno"] == null ? "" : Request["irecno"].ToString();
            // A missing irecno becomes an empty string, which skips all lookups.
            if (sIRecNo != "")
            {
                try
                {
                    String sFormid = Request["iformid"] == null ? "" : Request["iformid"].ToString();
                    StringBuilder SQLSB = new StringBuilder();
                    // Two SELECTs in one batch come back as Tables[0] and Tables[1]; quotes are
                    // doubled to keep values inside the SQL literals.
                    SQLSB.Append("select a.iFormid,a.iBillRecNo,a.iMessagetype,a.itype,a.sProGUID,b.sDetailPage,c.sCheckType,a.sCheckCancelReason from SysMessage as a,bscDataBill as b,bscDataBillD as c where a.iRecNo='" + sIRecNo.Replace("'", "''") + "' and a.iFormid=b.iFormid and c.GUID=a.sProGUID ");
                    SQLSB.Append("select a.sParamName,a.sParamValue from FSysMainMenuParam as a,FSysMainMenu as b where a.iSystemMenuID=b.iMenuID and b.iFormID='" + sFormid.Replace("'", "''") + "' ");
                    sysBaseDAL.common.sqlHelper sqlhelper = new sysBaseDAL.common.sqlHelper(System.Configuration.ConfigurationManager.ConnectionStrings["SysBase"].ConnectionString);
                    DataSet ds = sqlhelper.getTablesData(SQLSB.ToString());
                    DataTable aTable = ds.Tables[0];
                    StringBuilder sbParms = new StringBuilder();
                    DataTable parmTable = ds.Tables[1];
                    // Rows (a,1) and (b,2) build "a=1&b=2&".
                    for (int i = 0; i < parmTable.Rows.Count; i++) {
                        sbParms.Append(parmTable.Rows[i]["sParamName"].ToString() + "=" + parmTable.Rows[i]["sParamValue"] + "&");
                    }
                    // Drops the trailing "&"; no rows leaves an empty string.
                    if (sbParms.Length > 0) {
                        sbParms.Remove(sbParms.Length - 1, 1);
                    }
                    if (aTable.Rows.Count > 0)
                    {
                        this.txbReason.Text = aTable.Rows[0]["sCheckCancelReason"].ToString();
                        // Only the first matching row is used.
                        ClientScript.RegisterStartupScript(this.GetType(), "", "<script>iBillRecNo=" + aTable.Rows[0]["iBillRecNo"].ToString() + ";iformid=" + aTable.Rows[0]["iFormid"].ToString()
                            + ";sProGUID='" + aTable.Rows[0]["sProGUID"].ToString() + "';billUrl=\"" + aTable.Rows[0]["sDetailPage"].ToString() + "\";sCheckType='" + aTable.Rows[0]["sCheckType"].ToString() + "';itype='" + aTable.Rows[0]["itype"].ToString() + "';urlParms='" + sbParms.ToString() + "';</script>");
                    }
                    else
                    {
                        // Flags the error, then calls parent.checkWinClose once the alert is
                        // dismissed.
                        ClientScript.RegisterStartupScript(this.GetType(), "", "<script>isError=true;$.messager.alert('错误','单据审批节点或定义已不存在！','error',function(){parent.checkWinClose();});</script>");
                    }
                    // Lists rows with iRead 1 and itype other than 2, latest dinputDate first.
                    this.GridView1.DataSource = sqlhelper.getTableData("SELECT * FROM [View_Yww_SysMessSimple] WHERE ([iFormid] = '" + sFormid.Replace("'", "''") + "' AND [iBillRecNo] = " + aTable.Rows[0]["iBillRecNo"].ToString() + " AND isnull(iRead,0)=1) and isnull(itype,0)<>2 ORDER BY [dinputDate] DESC ");
                    this.GridView1.DataBind();
                }
                catch (Exception ex)
                {
                    // The message is HTML-encoded, then JavaScript-encoded, so it stays inside the
                    // quoted script argument.
                    ClientScript.RegisterStartupScript(this.GetType(), "", "<script>$.messager.alert(\"错误\",\"" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(ex.Message)) + "\");</script>");
                }
            }
        }
    }
}
