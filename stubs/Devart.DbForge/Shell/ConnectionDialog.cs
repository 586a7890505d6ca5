// Stand-in for the shared database layer's connection dialog: host, port, user, password and
// database; Connect opens a MySQL connection and makes it the current one, or shows the server's
// message and leaves the current connection as it was.
using System.Windows.Forms;
using Devart.DbForge.MySql;
using Devart.Shell;
using MySqlConnector;

namespace Devart.DbForge.Shell
{
    public class ConnectionDialog : Form
    {
        readonly Label error = new Label { Name = "Error", Dock = DockStyle.Top, Height = 40, ForeColor = System.Drawing.Color.Red };
        readonly TableLayoutPanel fields = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };

        public ConnectionDialog()
        {
            Text = "New Connection";
            StartPosition = FormStartPosition.CenterParent;
            TextBox host = AddField("Host", "localhost"), port = AddField("Port", "3306"), user = AddField("User", "root"),
                password = AddField("Password", string.Empty), database = AddField("Database", string.Empty);
            password.UseSystemPasswordChar = true;
            var connect = new Button { Name = "Connect", Text = "&Connect", Dock = DockStyle.Bottom };
            connect.Click += (s, e) =>
            {
                MySqlConnectionSupport support = null;
                try
                {
                    var builder = new MySqlConnectionStringBuilder { Server = host.Text, Port = uint.Parse(port.Text), UserID = user.Text, Password = password.Text, Database = database.Text };
                    support = new MySqlConnectionSupport(builder.ConnectionString);
                    support.Open();
                }
                catch (System.Exception ex) when (ex is MySqlException || ex is System.FormatException || ex is System.OverflowException)
                {
                    support?.Dispose();
                    error.Text = ex.Message;
                    return;
                }
                ServiceManager.Connections.CurrentConnection = new DataConnection(support);
                DialogResult = DialogResult.OK;
            };
            AcceptButton = connect;
            Controls.Add(error);
            Controls.Add(fields);
            Controls.Add(connect);
        }

        TextBox AddField(string name, string value)
        {
            var box = new TextBox { Name = name, Text = value, Width = 200 };
            fields.Controls.Add(new Label { Text = name, AutoSize = true });
            fields.Controls.Add(box);
            return box;
        }
    }
}
