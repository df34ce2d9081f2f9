using System;
using System.Drawing.Drawing2D;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CCWin;
using Company.cube.Library;


namespace RankSystem
{
    public partial class FrmWebsite : Form
    {
        #region 重点
        public void RefulatDataChildCP()
        {
            sdvCPc.Rows.Clear();
            string strSql = "select * from SeoGroupDetail where Cid=" + user.CID + " and IsDel=0 and GroupTypeId = " + sdvCP.SelectedRows[0].Cells[0].Value;

            DataTable dt = us.GetTable(strSql, con);

            string strgroup = sdvCP.SelectedRows[0].Cells[1].Value.ToString();

            if (dt.Rows.Count != 0)
            {
                string count = dt.Rows.Count.ToString();
                foreach (DataRow dr in dt.Rows)
                {
                    sdvCPc.Rows.Add(dr["ID"].ToString(), dr["ContentTitle"].ToString().Trim());
                }
                sdvCP.SelectedRows[0].Cells[1].Value = strgroup.Substring(0, strgroup.IndexOf('(')) + "(" + count + ")";
            }
            else
            {
                sdvCP.SelectedRows[0].Cells[1].Value = strgroup.Substring(0, strgroup.IndexOf('(')) + "(0)";
            }
        }
        #endregion
        #region 核心
        public void RefulatDataChildHZ()
        {
            sdvHZc.Rows.Clear();
            string strSql = "select * from SeoGroupDetail where Cid=" + user.CID + " and IsDel=0 and GroupTypeId = " + sdvHZ.SelectedRows[0].Cells[0].Value;

            DataTable dt = us.GetTable(strSql, con);

            string strgroup = sdvHZ.SelectedRows[0].Cells[1].Value.ToString();

            if (dt.Rows.Count != 0)
            {
                string count = dt.Rows.Count.ToString();
                foreach (DataRow dr in dt.Rows)
                {
                    sdvHZc.Rows.Add(dr["ID"].ToString(), dr["ContentTitle"].ToString().Trim());
                }
                sdvHZ.SelectedRows[0].Cells[1].Value = strgroup.Substring(0, strgroup.IndexOf('(')) + "(" + count + ")";
            }
            else
            {
                sdvHZ.SelectedRows[0].Cells[1].Value = strgroup.Substring(0, strgroup.IndexOf('(')) + "(0)";
            }
        }
        #endregion

        #region 群站切换刷新
        private void spQzc_Click(object sender, EventArgs e)
        {
            sdvQCreate.ReadOnly = true;
            sdvQcCreate.ReadOnly = true;
        }
        #endregion

        #region 重点创建按钮点击事件
        private void sbCPCreate_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(stbCPGroup.Text))
            {
                StartKiller(1);
                MessageBoxEx.Show("请输入组名！", "消息提示");
            }
            else
            {
                if (string.IsNullOrEmpty(stbCPGroup.Text.Replace(" ", "").Trim()))
                {
                    StartKiller(1);
                    MessageBoxEx.Show("组名不能为空！", "消息提示");
                }
                else
                {
                    string strSql = "select * from SeoGroup where Cid=" + user.CID + " and GroupTitle= '" + SqlText(stbCPGroup.Text.Trim()) + "' and WordsType=1 and IsDel=0 ";
                    DataTable dt = us.GetTable(strSql, con);
                    if (dt.Rows.Count > 0)
                    {
                        StartKiller(1);
                        MessageBoxEx.Show("该组名已经存在！", "消息提示");
                    }
                    else
                    {
                        strSql = "insert into SeoGroup(WordsType,Cid,Url,GroupTitle) values(1," + user.CID + ",'" + SqlText(user.URL) + "','" + SqlText(stbCPGroup.Text.Trim()) + "') ";
                        int res = us.ExecuteSql(strSql, con);
                        if (res == 1)
                        {
                            StartKiller(1);
                            MessageBoxEx.Show("添加分组成功！", "消息提示");
                            RefultDataCP();
                        }
                        stbCPGroup.Text = "";
                    }
                }
            }
        }
        #endregion

        #region 重点表1点击事件
        private void sdvCP_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 2)
                {
                    try
                    {
                        sdvCP.ReadOnly = false;
                        sdvCP.Rows[e.RowIndex].Cells[1].ReadOnly = false;
                        sdvCP.CurrentCell = sdvCP.Rows[e.RowIndex].Cells[1];


                        string str = sdvCP.Rows[e.RowIndex].Cells[1].Value.ToString();
                        str = str.Substring(0, str.IndexOf('('));
                        sdvCP.Rows[e.RowIndex].Cells[1].Value = str;
                        sdvCP.BeginEdit(false);
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (e.ColumnIndex == 3)
                {
                    try
                    {
                        if (MessageBoxEx.Show("确定删除分组？", "消息提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            //查询分组下是否存在关键词
                            string strSql = "select * from SeoGroupDetail where Cid=" + user.CID + " and IsDel=0 and GroupTypeId = " + sdvCP.SelectedRows[0].Cells[0].Value;
                            DataTable dt = us.GetTable(strSql, con);
                            if (dt.Rows.Count != 0)
                            {
                                if (MessageBoxEx.Show("分组中存在关键词，是否删除?", "消息提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    try
                                    {
                                        string sql1 = "  delete  from SeoGroup where id = " + sdvCP.Rows[e.RowIndex].Cells[0].Value.ToString();
                                        string sql2 = "  delete  from SeoGroupDetail where  GroupTypeID=" + sdvCP.Rows[e.RowIndex].Cells[0].Value.ToString();

                                        if ((us.ExecuteSql(sql1, con) == 1) && (us.ExecuteSql(sql2, con) >= 1))
                                        {
                                            StartKiller(1);
                                            MessageBoxEx.Show("删除成功！", "消息提示");
                                            RefultDataCP();
                                        }
                                        else
                                        {
                                            MessageBoxEx.Show("删除失败！", "消息提示");
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        MessageBoxEx.Show("删除失败！", "消息提示");
                                    }
                                }
                            }
                            else
                            {
                                string sql = "delete SeoGroup where id = " + sdvCP.Rows[e.RowIndex].Cells[0].Value.ToString();
                                if (us.ExecuteSql(sql, con) == 1)
                                {
                                    StartKiller(1);
                                    MessageBoxEx.Show("删除成功！", "消息提示");
                                    RefultDataCP();
                                }
                                else
                                {
                                    MessageBoxEx.Show("删除失败！", "消息提示");
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        MessageBoxEx.Show("删除失败，系统错误！", "消息提示");
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 重点分组表2修改编辑完成单元格
        private void sdvCP_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (sdvCP.Rows[e.RowIndex].Cells[1].Value == null)
                {
                    StartKiller(1);
                    MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultDataCP();
                    return;
                }
                string st = sdvCP.Rows[e.RowIndex].Cells[1].Value.ToString().Trim();
                if (st == "")
                {
                    StartKiller(1);
                    MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultDataCP();
                    return;
                }
                string sql = "Update SeoGroup set GroupTitle = '" + SqlText(st) + "' where id = " + sdvCP.Rows[e.RowIndex].Cells[0].Value.ToString();
                if (us.ExecuteSql(sql, con) == 1)
                {
                    if (sdvCP.Rows[e.RowIndex].Cells[1].Value.ToString().IndexOf("(") == -1)
                    {
                        sdvCP.Rows[e.RowIndex].Cells[1].Value = sdvCP.Rows[e.RowIndex].Cells[1].Value.ToString().Trim() + "(" + sdvCPc.Rows.Count + ")";
                        sdvCP.Rows[e.RowIndex].Cells[1].ReadOnly = true;
                    }
                }
            }
            catch (Exception)
            {
                MessageBoxEx.Show("重命名失败，系统异常！", "消息提示");
            }
        }
        #endregion

        #region 重点分组表2选择改变
        private void sdvCP_SelectionChanged(object sender, EventArgs e)
        {
            sdvCPc.Rows.Clear();
            if (sdvCP.SelectedRows.Count != 0)
            {
                string strSql = "select * from SeoGroupDetail where Cid=" + user.CID + " and IsDel=0 and  GroupTypeID = " + sdvCP.SelectedRows[0].Cells[0].Value.ToString();
                DataTable dt = us.GetTable(strSql, con);
                if (dt.Rows.Count != 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        sdvCPc.Rows.Add(dr["ID"].ToString(), dr["ContentTitle"].ToString());
                    }
                }
            }
        }
        #endregion

        #region 重点关键词创建按钮
        private void sbCPccCreate_Click(object sender, EventArgs e)
        {
            if (sdvCP.SelectedRows.Count == 0)
            {
                StartKiller(1);
                MessageBoxEx.Show("请选择组别！", "消息提示");
            }
            else
            {
                if (string.IsNullOrEmpty(stbCPKeyword.Text))
                {
                    StartKiller(1);
                    MessageBoxEx.Show("请输入关键词！", "消息提示");
                }
                else
                {
                    if (string.IsNullOrEmpty(stbCPKeyword.Text.Replace(" ", "").Trim()))
                    {
                        StartKiller(1);
                        MessageBoxEx.Show("关键词不能为空！", "消息提示");
                    }
                    else
                    {
                        if (stbCPKeyword.Text.Contains("+") || stbCPKeyword.Text.Contains("/") || stbCPKeyword.Text.Contains("\\") || stbCPKeyword.Text.Contains("<") || stbCPKeyword.Text.Contains(">"))
                        {
                            StartKiller(1);
                            MessageBoxEx.Show("请删除特殊字符！", "消息提示");
                        }
                        else
                        {
                            string strSql = "select * from SeoGroupDetail where ContentTitle ='" + SqlText(stbCPKeyword.Text.Trim()) + "' and Cid=" + user.CID + " and GroupTypeID= " + sdvCP.SelectedRows[0].Cells[0].Value + " and IsDel=0 ";
                            DataTable dt = us.GetTable(strSql, con);
                            if (dt.Rows.Count > 0)
                            {
                                MessageBoxEx.Show("该关键词已经存在！", "消息提示");
                            }
                            else
                            {
                                strSql = "insert into SeoGroupDetail(GroupTypeId,Cid,Url,ContentTitle) values(" + sdvCP.SelectedRows[0].Cells[0].Value + "," + user.CID + ",'" + SqlText(user.URL) + "','" + SqlText(stbCPKeyword.Text.Trim()) + "') ";
                                int res = us.ExecuteSql(strSql, con);
                                if (res == 1)
                                {
                                    StartKiller(1);
                                    MessageBoxEx.Show("添加关键词成功！", "消息提示");
                                    RefulatDataChildCP();
                                }
                                stbCPKeyword.Text = "";
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 重点关键词表1点击事件
        private void sdvCPc_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 2)
                {
                    try
                    {
                        sdvCPc.ReadOnly = false;
                        sdvCPc.Rows[e.RowIndex].Cells[1].ReadOnly = false;
                        sdvCPc.CurrentCell = sdvCPc.Rows[e.RowIndex].Cells[1];
                        string str = sdvCPc.Rows[e.RowIndex].Cells[1].Value.ToString();
                        sdvCPc.Rows[e.RowIndex].Cells[1].Value = str;
                        sdvCPc.BeginEdit(true);
                        statecell = false;
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (e.ColumnIndex == 3)
                {
                    try
                    {
                        if (MessageBoxEx.Show("确定删除关键词？", "消息提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            string sql = "delete SeoGroupDetail where id = " + sdvCPc.Rows[e.RowIndex].Cells[0].Value.ToString();
                            if (us.ExecuteSql(sql, con) == 1)
                            {
                                StartKiller(1);
                                MessageBoxEx.Show("删除成功！", "消息提示");
                                RefulatDataChildCP();
                            }
                            else
                            {
                                MessageBoxEx.Show("删除失败！", "消息提示");
                            }
                        }
                    }
                    catch (Exception)
                    {
                        MessageBoxEx.Show("删除失败，系统错误！", "消息提示");
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 重点关键词表1修改编辑完成单元格
        private void sdvCPc_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (sdvCPc.Rows[e.RowIndex].Cells[1].Value == null)
                {
                    StartKiller(1);
                    MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultDataCP();
                    return;
                }
                string st = sdvCPc.Rows[e.RowIndex].Cells[1].Value.ToString().Trim();
                if (st == "")
                {
                    StartKiller(1);
                    MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultDataCP();
                    return;
                }
                if (st.Contains("+") || st.Contains("/") || st.Contains("\\") || st.Contains("<") || st.Contains(">"))
                {
                    StartKiller(1);
                    MessageBoxEx.Show("请删除特殊字符！", "消息提示");
                    return;
                }
                string sql = "Update SeoGroupDetail set ContentTitle = '" + SqlText(st) + "' where id = " + sdvCPc.Rows[e.RowIndex].Cells[0].Value.ToString();
                if (us.ExecuteSql(sql, con) == 1)
                {
                    sdvCPc.Rows[e.RowIndex].Cells[1].ReadOnly = true;
                }
            }
            catch (Exception)
            {
                MessageBoxEx.Show("重命名失败，系统异常！", "消息提示");
            }
        }
        #endregion

        #region 重点分组表刷新
        public void RefultDataCP()
        {
            sdvCP.Rows.Clear();
            sdvCPc.Rows.Clear();
            string strSql = "select * from SeoGroup where Cid=" + user.CID + " and WordsType=1 and IsDel=0 ";
            string strSql1 = "select GroupTypeID from SeoGroupDetail where Cid=" + user.CID + " and IsDel=0 ";
            DataTable dt = us.GetTable(strSql, con);
            DataTable dt1 = us.GetTable(strSql1, con);
            if (dt.Rows.Count != 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string count = "0";
                    if (dt1.Rows.Count != 0)
                    {
                        DataRow[] dr1 = dt1.Select("GroupTypeID='" + dr["ID"] + "'");
                        count = dr1.Length.ToString();
                    }
                    sdvCP.Rows.Add(dr["ID"].ToString(), dr["GroupTitle"].ToString().Trim() + "(" + count + ")");
                }
            }

        }
        #endregion

        #region 重点切换刷新
        private void spCP_Click(object sender, EventArgs e)
        {
            sdvCP.ReadOnly = true;
            sdvCPc.ReadOnly = true;

        }
        #endregion

        #region 创建分组按钮
        private void sbHZCreate_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(stbHZCreate.Text))
            {
                StartKiller(1);
                MessageBoxEx.Show("请输入组名！", "消息提示");
            }
            else
            {
                if (string.IsNullOrEmpty(stbHZCreate.Text.Replace(" ", "").Trim()))
                {
                    StartKiller(1);
                    MessageBoxEx.Show("组名不能为空！", "消息提示");
                }
                else
                {
                    string strSql = "select * from SeoGroup where Cid=" + user.CID + " and GroupTitle= '" + SqlText(stbHZCreate.Text.Trim()) + "' and WordsType=2 and IsDel=0 ";
                    DataTable dt = us.GetTable(strSql, con);
                    if (dt.Rows.Count > 0)
                    {
                        MessageBoxEx.Show("该组名已经存在！", "消息提示");
                    }
                    else
                    {
                        strSql = "insert into SeoGroup(WordsType,Cid,Url,GroupTitle) values(2," + user.CID + ",'" + SqlText(user.URL) + "','" + SqlText(stbHZCreate.Text.Trim()) + "') ";
                        int res = us.ExecuteSql(strSql, con);
                        if (res == 1)
                        {
                            StartKiller(1);
                            MessageBoxEx.Show("添加分组成功！", "消息提示");
                            RefultDataHZ();
                        }
                        stbHZCreate.Text = "";
                    }
                }
            }
        }
        #endregion

        #region 核心分组表1点击事件
        private void sdvHZ_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 2)
                {
                    try
                    {
                        sdvHZ.ReadOnly = false;
                        sdvHZ.Rows[e.RowIndex].Cells[1].ReadOnly = false;
                        sdvHZ.CurrentCell = sdvHZ.Rows[e.RowIndex].Cells[1];


                        string str = sdvHZ.Rows[e.RowIndex].Cells[1].Value.ToString();
                        str = str.Substring(0, str.IndexOf('('));
                        sdvHZ.Rows[e.RowIndex].Cells[1].Value = str;
                        sdvHZ.BeginEdit(false);
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (e.ColumnIndex == 3)
                {
                    try
                    {
                        if (MessageBoxEx.Show("确定删除分组？", "消息提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            //查询分组下是否存在关键词
                            string strSql = "select * from SeoGroupDetail where Cid=" + user.CID + " and IsDel=0 and GroupTypeId = " + sdvHZ.SelectedRows[0].Cells[0].Value;
                            DataTable dt = us.GetTable(strSql, con);
                            if (dt.Rows.Count != 0)
                            {
                                if (MessageBoxEx.Show("分组中存在关键词，是否删除?", "消息提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    try
                                    {
                                        string sql1 = "  delete  from SeoGroup where id = " + sdvHZ.Rows[e.RowIndex].Cells[0].Value.ToString();
                                        string sql2 = "  delete  from SeoGroupDetail where  GroupTypeID=" + sdvHZ.Rows[e.RowIndex].Cells[0].Value.ToString();

                                        if ((us.ExecuteSql(sql1, con) == 1) && (us.ExecuteSql(sql2, con) >= 1))
                                        {
                                            StartKiller(1);
                                            MessageBoxEx.Show("删除成功！", "消息提示");
                                            RefultDataHZ();
                                            return;
                                        }
                                        else
                                        {
                                            MessageBoxEx.Show("删除失败！", "消息提示");
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        MessageBoxEx.Show("删除失败！", "消息提示");
                                    }
                                }
                                MessageBoxEx.Show("分组中存在关键词，请删除！", "消息提示");
                            }
                            else
                            {
                                string sql = "delete SeoGroup where id = " + sdvHZ.Rows[e.RowIndex].Cells[0].Value.ToString();
                                if (us.ExecuteSql(sql, con) == 1)
                                {
                                    StartKiller(1);
                                    MessageBoxEx.Show("删除成功！", "消息提示");
                                    RefultDataHZ();
                                }
                                else
                                {
                                    MessageBoxEx.Show("删除失败！", "消息提示");
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        MessageBoxEx.Show("删除失败，系统错误！", "消息提示");
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 核心分组表1修改编辑完成单元格
        private void sdvHZ_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (sdvHZ.Rows[e.RowIndex].Cells[1].Value == null)
                {
                    StartKiller(1);
                    MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultDataHZ();
                    return;
                }
                string st = sdvHZ.Rows[e.RowIndex].Cells[1].Value.ToString().Trim();
                if (st == "")
                {
                    StartKiller(1);
                    MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultDataHZ();
                    return;
                }
                string sql = "Update SeoGroup set GroupTitle = '" + SqlText(st) + "' where id = " + sdvHZ.Rows[e.RowIndex].Cells[0].Value.ToString();
                if (us.ExecuteSql(sql, con) == 1)
                {
                    if (sdvHZ.Rows[e.RowIndex].Cells[1].Value.ToString().IndexOf("(") == -1)
                    {
                        sdvHZ.Rows[e.RowIndex].Cells[1].Value = sdvHZ.Rows[e.RowIndex].Cells[1].Value.ToString().Trim() + "(" + sdvHZc.Rows.Count + ")";
                        sdvHZ.Rows[e.RowIndex].Cells[1].ReadOnly = true;
                    }
                }
            }
            catch (Exception)
            {
                MessageBoxEx.Show("重命名失败，系统异常！", "消息提示");
            }
        }
        #endregion

        #region 核心分组表1选择改变
        private void sdvHZ_SelectionChanged(object sender, EventArgs e)
        {
            sdvHZc.Rows.Clear();
            if (sdvHZ.SelectedRows.Count != 0)
            {
                string strSql = "select * from SeoGroupDetail where Cid=" + user.CID + " and IsDel=0 and  GroupTypeID = " + sdvHZ.SelectedRows[0].Cells[0].Value.ToString();
                DataTable dt = us.GetTable(strSql, con);
                if (dt.Rows.Count != 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        sdvHZc.Rows.Add(dr["ID"].ToString(), dr["ContentTitle"].ToString());
                    }
                }
            }
        }
        #endregion

        #region 创建关键词按钮
        private void sbHZcCreate_Click(object sender, EventArgs e)
        {
            if (sdvHZ.SelectedRows.Count == 0)
            {
                StartKiller(1);
                MessageBoxEx.Show("请选择组别！", "消息提示");
            }
            else
            {
                if (string.IsNullOrEmpty(stbHZcCreate.Text))
                {
                    StartKiller(1);
                    MessageBoxEx.Show("请输入关键词！", "消息提示");
                }
                else
                {
                    if (string.IsNullOrEmpty(stbHZcCreate.Text.Replace(" ", "").Trim()))
                    {
                        StartKiller(1);
                        MessageBoxEx.Show("关键词不能为空！", "消息提示");
                    }
                    else
                    {
                        if (stbHZcCreate.Text.Contains("+") || stbHZcCreate.Text.Contains("/") || stbHZcCreate.Text.Contains("\\") || stbHZcCreate.Text.Contains("<") || stbHZcCreate.Text.Contains(">"))
                        {
                            StartKiller(1);
                            MessageBoxEx.Show("请删除特殊字符！", "消息提示");
                        }
                        else
                        {
                            string strSql = "select * from SeoGroupDetail where ContentTitle ='" + SqlText(stbHZcCreate.Text.Trim()) + "' and Cid=" + user.CID + " and GroupTypeID= " + sdvHZ.SelectedRows[0].Cells[0].Value + " and IsDel=0 ";
                            DataTable dt = us.GetTable(strSql, con);
                            if (dt.Rows.Count > 0)
                            {
                                MessageBoxEx.Show("该关键词已经存在！", "消息提示");
                            }
                            else
                            {
                                strSql = "insert into SeoGroupDetail(GroupTypeId,Cid,Url,ContentTitle) values(" + sdvHZ.SelectedRows[0].Cells[0].Value + "," + user.CID + ",'" + SqlText(user.URL) + "','" + SqlText(stbHZcCreate.Text.Trim()) + "') ";
                                int res = us.ExecuteSql(strSql, con);
                                if (res == 1)
                                {
                                    StartKiller(1);
                                    MessageBoxEx.Show("添加关键词成功！", "消息提示");
                                    RefulatDataChildHZ();
                                }
                                stbHZcCreate.Text = "";
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 关键词表2单元格点击事件
        private void sdvHZc_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 2)
                {
                    try
                    {
                        sdvHZc.ReadOnly = false;
                        sdvHZc.Rows[e.RowIndex].Cells[1].ReadOnly = false;
                        sdvHZc.CurrentCell = sdvHZc.Rows[e.RowIndex].Cells[1];
                        string str = sdvHZc.Rows[e.RowIndex].Cells[1].Value.ToString();
                        sdvHZc.Rows[e.RowIndex].Cells[1].Value = str;
                        sdvHZc.BeginEdit(true);
                        statecell = false;
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (e.ColumnIndex == 3)
                {
                    try
                    {
                        if (MessageBoxEx.Show("确定删除关键词？", "消息提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            string sql = "delete SeoGroupDetail where id = " + sdvHZc.Rows[e.RowIndex].Cells[0].Value.ToString();
                            if (us.ExecuteSql(sql, con) == 1)
                            {
                                StartKiller(1);
                                MessageBoxEx.Show("删除成功！", "消息提示");
                                RefulatDataChildHZ();
                            }
                            else
                            {
                                MessageBoxEx.Show("删除失败！", "消息提示");
                            }
                        }
                    }
                    catch (Exception)
                    {
                        MessageBoxEx.Show("删除失败，系统错误！", "消息提示");
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 关键词表2修改编辑完成单元格
        private void sdvHZc_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (sdvHZc.Rows[e.RowIndex].Cells[1].Value == null)
                {
                    StartKiller(1);
                    MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultDataHZ();
                    return;
                }
                string st = sdvHZc.Rows[e.RowIndex].Cells[1].Value.ToString().Trim();
                if (st == "")
                {
                    StartKiller(1);
                    MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultDataHZ();
                    return;
                }
                if (st.Contains("+") || st.Contains("/") || st.Contains("\\") || st.Contains("<") || st.Contains(">"))
                {
                    StartKiller(1);
                    MessageBoxEx.Show("请删除特殊字符！", "消息提示");
                    return;
                }
                string sql = "Update SeoGroupDetail set ContentTitle = '" + SqlText(st) + "' where id = " + sdvHZc.Rows[e.RowIndex].Cells[0].Value.ToString();
                if (us.ExecuteSql(sql, con) == 1)
                {
                    sdvHZc.Rows[e.RowIndex].Cells[1].ReadOnly = true;
                }
            }
            catch (Exception)
            {
                MessageBoxEx.Show("重命名失败，系统异常！", "消息提示");
            }
        }
        #endregion

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
