/*
 * Shows a read-only grid of the current site's upload history, loaded from the database each time
 * the form loads.
 */
using Company.cube.Library;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RankSystem
{
    /// <summary>
    /// 历史上传记录：FrmBatchUpload 记下的 uploadhistory（当前站点，新的在前）
    /// </summary>
    public class FrmUploadHis : Form
    {
        private DataGridView dgvHis;

        public FrmUploadHis()
        {
            dgvHis = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                BackgroundColor = Color.White,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            Controls.Add(dgvHis);
            Text = "历史上传记录";
            Font = new Font("微软雅黑", 9F);
            ClientSize = new Size(480, 320);
            StartPosition = FormStartPosition.CenterParent;
            Load += FrmUploadHis_Load;
        }

        private void FrmUploadHis_Load(object sender, EventArgs e)
        {
            // A null site URL becomes empty, and each single quote is doubled so the value stays
            // inside the SQL string literal; for example, a'b becomes a''b.
            string url = (UserConfigCache.config.URL ?? string.Empty).Replace("'", "''");
            // The column aliases become the grid headers, and ordering by ID descending puts the
            // newest upload first.
            dgvHis.DataSource = FrmBatchUpload.us.GetTable("select uploaddate as 上传日期, uploadsum as 上传数量, uploadsuss as 成功数量, uploadfail as 失败数量 from uploadhistory where userurl = '"
                + url + "' order by ID desc", @"Server=sqlserver.example,3433;Pwd=YOUR_PASSWORD;UID=YOUR_USER;Database=cms_db;");
        }
    }
}
