/*
 * Runs the schema script against a new database, then builds one Windsor container for the service
 * tests. The DataDirectory slot is set before the connection opens, so a |DataDirectory| path in
 * the configured connection string resolves into a folder unique to this run.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.IO;
using Castle.Core.Resource;
using Castle.Windsor;
using Castle.Windsor.Configuration.Interpreters;
using Xunit;

namespace LorbeLia.Tests
{
    /// <summary>
    /// The container built from the site's Web.config (this assembly's configuration) as Global
    /// builds it, over a fresh database made from the schema in a folder of its own.
    /// </summary>
    public class ServiceFixture
    {
        private IWindsorContainer _container;

        public ServiceFixture()
        {
            string folder = Path.Combine(Path.GetTempPath(), "lorbelia-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LorbeLia.sql"));
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["LorbeLia"];
            using (DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection())
            {
                connection.ConnectionString = settings.ConnectionString;
                connection.Open();
                DbCommand command = connection.CreateCommand();
                command.CommandText = schema;
                // The whole script goes in one command, so its statements run in order. A failing
                // statement throws out of the constructor and fails every test in the collection.
                command.ExecuteNonQuery();
            }
            _container = new WindsorContainer(new XmlInterpreter(new ConfigResource()));
        }

        public T Resolve<T>(string key)
        {
            return _container.Resolve<T>(key);
        }
    }

    /// <summary>
    /// xUnit creates one ServiceFixture for all classes marked [Collection("services")] and does
    /// not run those classes in parallel with each other.
    /// </summary>
    [CollectionDefinition("services")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
