/*
 * Edits a ConnectionData in place through a modal dialog. The constructor lays out the rows,
 * offers the given provider kinds and calls Fill to show the stored values; the chosen kind
 * enables either the server fields or the file field. OK runs Confirm, which checks the fields in
 * a fixed order and shows the first problem in the red label. Only when every check passes does it
 * overwrite the data, including a connection string from the kind's own builder, and set
 * DialogResult to OK, which closes the dialog. Cancel closes without touching the data.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using Cymevio.Database.Provider;
using Cymevio.Framework.Data;
using Mono.Data.Sqlite;
using MongoDB.Driver;
using MySqlConnector;
using Npgsql;

namespace Cymevio.Common.Framework.Connection
{
    /// <summary>
    /// The settings of a connection: a name, the kind of database, and either the server, port,
    /// user, password and database, or the file of a SQLite database. OK builds the connection
    /// string; a required field left empty keeps the window open with the reason.
    /// </summary>
    internal class ConnectionSetupForm : Form
    {
        /// <summary>
        /// Shown by Fill and overwritten only by a successful Confirm; for a new connection
        /// ConnectionManager passes a fresh instance.
        /// </summary>
        private readonly ConnectionData data;
        private readonly TextBox txtName = new TextBox();
        private readonly ComboBox cbKind = new ComboBox();
        private readonly TextBox txtServer = new TextBox();
        private readonly TextBox txtPort = new TextBox();
        private readonly TextBox txtUser = new TextBox();
        private readonly TextBox txtPassword = new TextBox();
        private readonly TextBox txtDatabase = new TextBox();
        private readonly TextBox txtFile = new TextBox();
        private readonly Label lbError = new Label();

        public ConnectionSetupForm(ConnectionData data, List<ProviderType> providers)
        {
            this.data = data;
            Text = "Connection";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            // Eight rows from 12 in steps of 30 end at 252; the error label fills 252 to 286 and
            // the buttons sit at 292.
            ClientSize = new Size(400, 330);

            int top = 12;
            AddRow("Name:", txtName, ref top);
            AddRow("Database kind:", cbKind, ref top);
            AddRow("Server:", txtServer, ref top);
            AddRow("Port:", txtPort, ref top);
            AddRow("User:", txtUser, ref top);
            AddRow("Password:", txtPassword, ref top);
            AddRow("Database:", txtDatabase, ref top);
            AddRow("File:", txtFile, ref top);
            // Leaves room for the 30-wide browse button and a 4-pixel gap: the field ends at 354,
            // the button at 388 like the other fields (116 + 272).
            txtFile.Width -= 34;
            Button btnBrowse = new Button();
            btnBrowse.Text = "...";
            btnBrowse.SetBounds(txtFile.Right + 4, txtFile.Top, 30, txtFile.Height);
            btnBrowse.Click += delegate
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        txtFile.Text = dialog.FileName;
            };
            Controls.Add(btnBrowse);

            // AddRow named this control "txtDatabasekind", so it is renamed here.
            cbKind.Name = "cbKind";
            cbKind.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (ProviderType provider in providers)
                cbKind.Items.Add(provider);
            // Picking a kind switches between the server fields and the file field.
            cbKind.SelectedIndexChanged += delegate { ShowFields(); };
            txtPassword.UseSystemPasswordChar = true;

            lbError.Name = "lbError";
            lbError.ForeColor = Color.Red;
            lbError.SetBounds(12, top, 376, 34);
            Button btnOk = new Button();
            btnOk.Name = "btnOk";
            btnOk.Text = "OK";
            btnOk.SetBounds(232, 292, 75, 26);
            // OK has no DialogResult of its own, so the window stays open unless Confirm sets one.
            btnOk.Click += delegate { Confirm(); };
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(313, 292, 75, 26);
            Controls.AddRange(new Control[] { lbError, btnOk, btnCancel });
            // Enter runs Confirm and Escape cancels.
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            Fill();
        }

        /// <summary>
        /// False when nothing is selected, so the server fields stay enabled then.
        /// </summary>
        private bool IsFile
        {
            get { return cbKind.SelectedItem is ProviderType && (ProviderType)cbKind.SelectedItem == ProviderType.SQLite; }
        }

        private void AddRow(string caption, Control input, ref int top)
        {
            Label label = new Label();
            label.Text = caption;
            label.SetBounds(12, top + 3, 100, 20);
            // E.g. "Database kind:" gives "txtDatabasekind".
            input.Name = "txt" + caption.TrimEnd(':').Replace(" ", "");
            input.SetBounds(116, top, 272, 22);
            Controls.Add(label);
            Controls.Add(input);
            top += 30;
        }

        private void ShowFields()
        {
            foreach (Control field in new Control[] { txtServer, txtPort, txtUser, txtPassword, txtDatabase })
                field.Enabled = !IsFile;
            txtFile.Enabled = IsFile;
        }

        /// <summary>
        /// Shows the connection's settings, the user and password as its connection string holds
        /// them.
        /// </summary>
        private void Fill()
        {
            txtName.Text = data.ConnectionName;
            // The stored kind is selected when it is offered, otherwise the first offered kind;
            // with none offered nothing is selected and Confirm refuses.
            if (cbKind.Items.Contains(data.ProviderType))
                cbKind.SelectedItem = data.ProviderType;
            else if (cbKind.Items.Count > 0)
                cbKind.SelectedIndex = 0;
            txtServer.Text = data.HostName;
            txtDatabase.Text = data.DefaultDatabase;
            txtFile.Text = data.ConnectionPath;
            // Reads user, password and port back out of the stored string. A string this builder
            // cannot parse throws ArgumentException, which is ignored, leaving the builder empty
            // so those three boxes show empty.
            DbConnectionStringBuilder settings = new DbConnectionStringBuilder();
            try
            {
                settings.ConnectionString = data.ConnectionString;
            }
            catch (ArgumentException)
            {
            }
            // Several names are tried because different connection string builders write the user
            // and password under different keys.
            txtUser.Text = Setting(settings, "User ID", "Username", "Uid");
            txtPassword.Text = Setting(settings, "Password", "Pwd");
            txtPort.Text = Setting(settings, "Port");
            // Also run directly, since selecting a kind raises no event when the list is empty or
            // the selection does not change.
            ShowFields();
        }

        /// <summary>
        /// Returns the value of the first key present, or "" when none is;
        /// DbConnectionStringBuilder matches keys regardless of case.
        /// </summary>
        private static string Setting(DbConnectionStringBuilder settings, params string[] keys)
        {
            foreach (string key in keys)
            {
                object value;
                if (settings.TryGetValue(key, out value))
                    return value.ToString();
            }
            return "";
        }

        private void Confirm()
        {
            string error = null;
            // Stays 0 when the port box is blank, and BuildConnectionString omits a port of 0 or
            // less.
            int port = 0;
            // Only the first failing check is reported, and the server and port checks are skipped
            // for SQLite. A port of "abc" fails; "-5" parses and passes but is then treated as no
            // port.
            if (txtName.Text.Trim().Length == 0)
                error = "A connection needs a name.";
            else if (!(cbKind.SelectedItem is ProviderType))
                error = "Choose the kind of database.";
            else if (IsFile && txtFile.Text.Trim().Length == 0)
                error = "A SQLite connection needs the database file.";
            else if (!IsFile && txtServer.Text.Trim().Length == 0)
                error = "A connection needs the server.";
            else if (!IsFile && txtPort.Text.Trim().Length > 0 && !int.TryParse(txtPort.Text.Trim(), out port))
                error = "The port must be a number.";
            // Clears an earlier message when every check passes.
            lbError.Text = error ?? "";
            if (error != null)
                return;

            ProviderType kind = (ProviderType)cbKind.SelectedItem;
            data.ConnectionName = txtName.Text.Trim();
            data.ProviderType = kind;
            // For SQLite the file path goes into both HostName and ConnectionPath and the database
            // is emptied; for servers ConnectionPath is emptied.
            data.HostName = IsFile ? txtFile.Text.Trim() : txtServer.Text.Trim();
            data.ConnectionPath = IsFile ? txtFile.Text.Trim() : "";
            data.DefaultDatabase = IsFile ? "" : txtDatabase.Text.Trim();
            data.ConnectionString = BuildConnectionString(kind, port);
            // Setting DialogResult on a modal form closes it, so ShowDialog returns OK to
            // ConnectionManager.
            DialogResult = DialogResult.OK;
        }

        private string BuildConnectionString(ProviderType kind, int port)
        {
            string server = txtServer.Text.Trim();
            string user = txtUser.Text.Trim();
            string database = txtDatabase.Text.Trim();
            switch (kind)
            {
                case ProviderType.SQLite:
                    // Only the file path is used; user, password and database are ignored for
                    // SQLite.
                    return new SqliteConnectionStringBuilder { DataSource = txtFile.Text.Trim() }.ConnectionString;
                case ProviderType.MySql:
                case ProviderType.MariaDB:
                    MySqlConnectionStringBuilder mySql = new MySqlConnectionStringBuilder { Server = server, UserID = user, Password = txtPassword.Text, Database = database };
                    // A port above 0 fits the builder's unsigned Port after the cast.
                    if (port > 0)
                        mySql.Port = (uint)port;
                    return mySql.ConnectionString;
                case ProviderType.PgSql:
                    NpgsqlConnectionStringBuilder pgSql = new NpgsqlConnectionStringBuilder { Host = server, Username = user, Password = txtPassword.Text, Database = database };
                    if (port > 0)
                        pgSql.Port = port;
                    return pgSql.ConnectionString;
                case ProviderType.MsSql:
                case ProviderType.SqlAzure:
                    System.Data.SqlClient.SqlConnectionStringBuilder msSql = new System.Data.SqlClient.SqlConnectionStringBuilder();
                    // SQL Server takes the port after a comma in the data source: server "db1"
                    // with port 1433 gives "db1,1433".
                    msSql.DataSource = port > 0 ? server + "," + port : server;
                    msSql.InitialCatalog = database;
                    // A blank user selects integrated security and ignores the password.
                    if (user.Length > 0)
                    {
                        msSql.UserID = user;
                        msSql.Password = txtPassword.Text;
                    }
                    else
                        msSql.IntegratedSecurity = true;
                    return msSql.ConnectionString;
                case ProviderType.Mongo:
                    // Without a port the address uses 27017; the result is the URL form, not
                    // key=value pairs.
                    MongoUrlBuilder mongo = new MongoUrlBuilder { Server = new MongoServerAddress(server, port > 0 ? port : 27017), DatabaseName = database };
                    if (user.Length > 0)
                    {
                        mongo.Username = user;
                        mongo.Password = txtPassword.Text;
                    }
                    return mongo.ToString();
                default:
                    // Any other kind gets generic keys, with Port left out when it is 0 or less.
                    DbConnectionStringBuilder other = new DbConnectionStringBuilder();
                    other["Server"] = server;
                    if (port > 0)
                        other["Port"] = port;
                    other["User ID"] = user;
                    other["Password"] = txtPassword.Text;
                    other["Database"] = database;
                    return other.ConnectionString;
            }
        }
    }
}
