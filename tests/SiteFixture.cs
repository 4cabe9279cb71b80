/*
 * Starts the site as a child process once for a test collection and waits until its login page
 * answers. It gives tests sessions, logins and direct SQL on the site's database. Ports, the data
 * folder and the run folder reach the start script through environment variables, and Sql opens
 * the database file under that same data folder.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace LorbeLia.Tests
{
    /// <summary>
    /// The site started as ./start starts it, on free loopback ports, with a database folder of
    /// its own.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        private Process _process;
        private string _baseUrl;
        private string _database;

        public SiteFixture()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries to the first ancestor that holds the start script.
            // If none has it, GetDirectoryName ends at null and Path.Combine throws.
            while (!File.Exists(Path.Combine(root, "start")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            string folder = Path.Combine(Path.GetTempPath(), "lorbelia-site-" + Guid.NewGuid().ToString("N"));
            int port = FreePort();
            _baseUrl = "http://127.0.0.1:" + port + "/";
            _database = Path.Combine(folder, "data", "LorbeLia.db");
            Directory.CreateDirectory(folder);
            // exec makes bash replace itself with the script, so _process.Id is the script's own
            // process and the kill in Dispose reaches it. All output goes to start.log, which
            // becomes the error message if startup fails.
            ProcessStartInfo info = new ProcessStartInfo("bash", "-c \"exec ./start > '" + folder + "/start.log' 2>&1\"");
            info.WorkingDirectory = root;
            info.UseShellExecute = false;
            info.EnvironmentVariables["PORT"] = port.ToString();
            info.EnvironmentVariables["FCGI_PORT"] = FreePort().ToString();
            info.EnvironmentVariables["LORBELIA_DATA"] = Path.Combine(folder, "data");
            info.EnvironmentVariables["RUN_DIR"] = Path.Combine(folder, "run");
            _process = Process.Start(info);
            DateTime until = DateTime.Now.AddMinutes(5);
            // Polls once a second. Refused connections and error statuses throw inside WebSession
            // and are retried until five minutes pass or the script exits, and then the log is
            // reported. Only a page containing the tb_username field ends the wait.
            while (true)
            {
                try
                {
                    WebSession session = new WebSession(_baseUrl);
                    if (session.Get("MyLogin.aspx").Contains("tb_username"))
                    {
                        break;
                    }
                }
                catch (Exception)
                {
                    if (DateTime.Now > until || _process.HasExited)
                    {
                        throw new Exception("The site did not start: " + File.ReadAllText(Path.Combine(folder, "start.log")));
                    }
                }
                Thread.Sleep(1000);
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the OS pick an unused loopback port, and the listener is stopped at once
            // so the site can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// A new browser session, not logged in.
        /// </summary>
        public WebSession NewSession()
        {
            return new WebSession(_baseUrl);
        }

        /// <summary>
        /// A browser session logged in with this code and password.
        /// </summary>
        public WebSession Login(string code, string password)
        {
            WebSession session = NewSession();
            // The GET loads the login form's hidden fields into the session so that Submit posts
            // them back with the credentials.
            session.Get("MyLogin.aspx");
            session.Submit("MyLogin.aspx", "tb_username", code, "tb_password", password, "btn_Ok", "登录");
            // WebSession does not follow redirects, so Location holds the redirect target of a
            // successful login.
            Assert.Equal("/Main.htm", session.Location);
            return session;
        }

        /// <summary>
        /// Runs SQL against the site's database, values as @p0, @p1, ...; returns the first column
        /// of the first row.
        /// </summary>
        public object Sql(string sql, params object[] values)
        {
            using (DbConnection connection = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection())
            {
                connection.ConnectionString = "Data Source=" + _database;
                connection.Open();
                DbCommand command = connection.CreateCommand();
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    parameter.Value = values[i];
                    command.Parameters.Add(parameter);
                }
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Adds an employee with password "pw" and returns its id.
        /// </summary>
        public int AddEmployee(string code, string name, int did, string isAdmin)
        {
            // The Stream row for Employees holds the last id handed out. The UPDATE bumps it, the
            // INSERT uses the new value, and the final SELECT supplies the scalar because the
            // first two statements return no rows. With IMaxID at 7, the employee gets id 8 and 8
            // is returned.
            return Convert.ToInt32(Sql("UPDATE Stream SET IMaxID = IMaxID + 1 WHERE CTableName = 'Employees'; "
                + "INSERT INTO Employees (Id, EmpCode, EmpName, Password, Did, IsAdmin) SELECT IMaxID, @p0, @p1, 'pw', @p2, @p3 FROM Stream WHERE CTableName = 'Employees'; "
                + "SELECT IMaxID FROM Stream WHERE CTableName = 'Employees'", code, name, did, isAdmin));
        }

        public void Dispose()
        {
            // Waiting on kill makes sure the signal is sent before the bounded 20-second wait for
            // the site to exit.
            Process.Start("kill", "-TERM " + _process.Id).WaitForExit();
            _process.WaitForExit(20000);
        }
    }

    /// <summary>
    /// One SiteFixture, and so one site process and one database, serves every class in the site
    /// collection.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }
}
