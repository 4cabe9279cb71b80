/*
 * Reorders the subdirectories of the directory given by did using fractional order numbers. The
 * list box shows the subdirectories. The start dropdown offers a front marker (0) plus each
 * directory's OrderNo, and the stop dropdown offers each OrderNo plus an end marker. Moving gives
 * the selected directory the midpoint of the two chosen values, so it sorts between them without
 * renumbering the others. The lists are then rebound and the opener reloaded.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using LANNOVEX.Service.Interface;
using LANNOVEX.Model;
using LANNOVEX.Component;
public partial class File_OrderDir : PageBase
{
    protected HtmlForm form1;
    protected ListBox lb_DirList;
    protected DropDownList ddl_StartPosition;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected DropDownList ddl_StopPosition;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected Button btn_Move;

    private IFileService _file;
    public IFileService file
    {
        set 
        {
            _file = value;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            this.BindDirList();
        }
    }

    private void BindDirList()
    {
        // Without a non-empty did nothing is bound, so all three lists stay empty.
        if (Request.QueryString["did"] != null && Request.QueryString["did"]!="")
        {
            int parentid = int.Parse(Request.QueryString["did"]);
            IList<FileDir> data = _file.GetDirList(parentid);
            this.BindListBox(lb_DirList, data);
            this.BindDropDownList(ddl_StartPosition, data, true);
            this.BindDropDownList(ddl_StopPosition, data, false);
        }
    }

    private void BindListBox(ListBox lb,IList<FileDir> list)
    {
        lb.DataTextField = "DirName";
        lb.DataValueField = "Id";
        lb.DataSource = list;
        lb.DataBind();
    }
    private void BindDropDownList(ListControl lc, IList<FileDir> list,bool isFront)
    {
        // Clearing makes the rebind after a move replace the items instead of appending to them.
        lc.Items.Clear();
        ListItem li0 = new ListItem("***最前***", "0");
        if (isFront)
        {
           
            lc.Items.Add(li0);
        }
        foreach (FileDir fd in list)
        {
            ListItem li = new ListItem (fd.DirName,fd.OrderNo.ToString ());
            lc.Items.Add (li);
        }
        // The end marker is one above the last listed directory's OrderNo, or 1 when the list is
        // empty. For example, a last OrderNo of 4 gives 5.
        decimal endIndex = list.Count > 0 ? list[list.Count - 1].OrderNo + 1 : 1;
        ListItem li1 = new ListItem("***最后***", endIndex.ToString ());
        if (!isFront)
        {
          
            lc.Items.Add(li1);
        }
        
    }

    protected void btn_Move_Click(object sender, EventArgs e)
    {
        if (lb_DirList.SelectedItem != null)
        {
            int did = int.Parse(lb_DirList.SelectedItem.Value);
            decimal start = Convert.ToDecimal(ddl_StartPosition.SelectedValue);
            decimal stop = Convert.ToDecimal(ddl_StopPosition.SelectedValue);
            // Start 0 (front) and stop 1 give 0.5, placing the directory before the one numbered
            // 1; 2 and 3 give 2.5. Decimal keeps this repeated halving exact for far more moves
            // than a binary float would.
            decimal val = (start + stop) / 2;
            try
            {
                _file.SetDirOrderNo(did, val);
                this.BindDirList();

                // Reloading the opener lets the window that opened this page show the new order.
                Page.ClientScript.RegisterStartupScript(GetType(), "", "<script language='javascript'>window.opener.location.reload();</script>");
            }
            catch (Exception)
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "", "<script language='javascript'>alert('操作失败！');</script>");
            }
           
        }
        else
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "", "<script language='javascript'>alert('请选择要移动的目录！');</script>");
        }
    }
}
