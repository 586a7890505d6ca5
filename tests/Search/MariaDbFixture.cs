/*
 * Prepares a MariaDB database shared by the MariaDb test collection. EnsureServer runs under a
 * static lock. It returns if a connection works; otherwise it starts the server when its socket
 * file is absent, creates the test user, and asserts the connection now works. The constructor
 * then drops and recreates its database and runs the script one statement at a time on that
 * database. Subclasses can pass their own database name and script.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using MySqlConnector;
using Xunit;

namespace Tests.Search
{
    /// <summary>
    /// Shared fixture: starts the local MariaDB if it is not running, creates a test user and
    /// (per fixture) a small database. Other areas may reuse it with their own Script.
    /// </summary>
    public class MariaDbFixture : IDisposable
    {
        public const string User = "studio_tests";
        public const string Password = "studio_tests_pw";

        public MariaDbFixture() : this("search_fixture", SearchScript)
        {
        }

        /// <summary>
        /// The drop comes first, so each construction starts from an empty database even when an
        /// earlier run left one behind.
        /// </summary>
        protected MariaDbFixture(string database, string script)
        {
            Database = database;
            EnsureServer();
            using (var connection = new MySqlConnection(ConnectionString))
            {
                connection.Open();
                Execute(connection, "DROP DATABASE IF EXISTS `" + database + "`");
                Execute(connection, "CREATE DATABASE `" + database + "`");
                // Switching database makes the script's unqualified names land in the new
                // database.
                connection.ChangeDatabase(database);
                // Statements are separated by a line holding only a semicolon; empty and
                // whitespace-only pieces are skipped.
                foreach (string statement in script.Split(new[] { "\n;\n" }, StringSplitOptions.RemoveEmptyEntries))
                    if (statement.Trim().Length > 0)
                        Execute(connection, statement);
            }
        }

        public string Database { get; }

        public static string ConnectionString =>
            "Server=127.0.0.1;Port=3306;User ID=" + User + ";Password=" + Password + ";AllowUserVariables=true";

        const string SearchScript = @"
CREATE TABLE customers (id INT PRIMARY KEY, name VARCHAR(50), note BLOB)
;
CREATE TABLE orders (id INT PRIMARY KEY, customer_id INT, total DECIMAL(10,2), KEY idx_total (total), CONSTRAINT fk_orders_customer FOREIGN KEY (customer_id) REFERENCES customers (id))
;
INSERT INTO customers VALUES (1, 'Alice Smith', 'vip secret'), (2, 'Bob Stone', NULL)
;
INSERT INTO orders VALUES (10, 1, 99.50), (11, 2, 12.00)
;
CREATE VIEW customer_names AS SELECT name FROM customers
;
CREATE PROCEDURE find_customer(IN p INT) SELECT * FROM customers WHERE id = p
;
CREATE FUNCTION customer_count() RETURNS INT READS SQL DATA RETURN (SELECT COUNT(*) FROM customers)
;
CREATE TRIGGER orders_before_insert BEFORE INSERT ON orders FOR EACH ROW SET NEW.total = NEW.total
;
CREATE EVENT purge_orders ON SCHEDULE EVERY 1 DAY DISABLE DO DELETE FROM orders WHERE total < 0
;
";

        static void Execute(MySqlConnection connection, string sql)
        {
            using (var command = new MySqlCommand(sql, connection))
                command.ExecuteNonQuery();
        }

        /// <summary>
        /// Serializes EnsureServer so two fixtures built at once do not both try to start the
        /// server.
        /// </summary>
        static readonly object startLock = new object();

        static void EnsureServer()
        {
            lock (startLock)
            {
                if (CanConnect())
                    return;
                // A missing socket file is taken to mean the server is not running; otherwise only
                // the user setup runs.
                if (!File.Exists("/run/mysqld/mysqld.sock"))
                {
                    Run("/bin/sh", "-c \"mkdir -p /run/mysqld && chown mysql /run/mysqld && (mysqld_safe --user=mysql >/dev/null 2>&1 &)\"");
                    // Polls up to 60 times at 500 ms, about 30 seconds, for the socket to appear.
                    for (int i = 0; i < 60 && !File.Exists("/run/mysqld/mysqld.sock"); i++)
                        Thread.Sleep(500);
                }
                Run("/bin/sh", "-c \"mariadb -uroot -e \\\"CREATE USER IF NOT EXISTS '" + User + "'@'localhost' IDENTIFIED BY '" + Password + "'; CREATE USER IF NOT EXISTS '" + User + "'@'127.0.0.1' IDENTIFIED BY '" + Password + "'; GRANT ALL ON *.* TO '" + User + "'@'localhost'; GRANT ALL ON *.* TO '" + User + "'@'127.0.0.1';\\\"\"");
                Assert.True(CanConnect(), "MariaDB is not reachable on 127.0.0.1:3306");
            }
        }

        /// <summary>
        /// Only MySqlException counts as unreachable; any other exception propagates to the caller.
        /// </summary>
        static bool CanConnect()
        {
            try
            {
                using (var connection = new MySqlConnection(ConnectionString))
                    connection.Open();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Waits at most 60 seconds, then returns whether or not the process has ended.
        /// </summary>
        static void Run(string file, string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false }))
                process.WaitForExit(60000);
        }

        /// <summary>
        /// Nothing is torn down; the next construction drops and recreates the database.
        /// </summary>
        public void Dispose()
        {
        }
    }

    [CollectionDefinition("MariaDb")]
    public class MariaDbCollection : ICollectionFixture<MariaDbFixture>
    {
    }
}
