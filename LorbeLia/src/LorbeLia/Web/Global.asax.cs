/*
 * Runs at application start-up: picks the database folder, then builds the single Castle Windsor
 * container from the application configuration and exposes it through IContainerAccessor.
 */
using System;
using Castle.Core.Resource;
using Castle.Windsor;
using Castle.Windsor.Configuration.Interpreters;
using LANNOVEX.Component;

namespace LorbeLia.Web
{
    /// <summary>
    /// HTTP应用程序Global
    /// </summary>
    public class Global : System.Web.HttpApplication,IContainerAccessor
    {
        /// <summary>
        /// 组件容器
        /// </summary>
        private static IWindsorContainer container;

        /// <summary>
        /// 应用程序启动时执行的代码
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            //数据库文件夹: the LORBELIA_DATA setting when given, else App_Data
            string dataDirectory = Environment.GetEnvironmentVariable("LORBELIA_DATA");
            // Setting the DataDirectory AppDomain value changes where connection strings using
            // |DataDirectory| point. When LORBELIA_DATA is unset or empty, the ASP.NET default is
            // left in place.
            if (!string.IsNullOrEmpty(dataDirectory))
            {
                AppDomain.CurrentDomain.SetData("DataDirectory", dataDirectory);
            }
            //读取配置文件
            container=
                new WindsorContainer(new XmlInterpreter(new ConfigResource()));
           
        }


        
        protected void Application_End(object sender, EventArgs e)
        {

        }

      
        #region IContainerAccessor 成员

        /// <summary>
        /// 返回全局读取配置文件得到的容器。方便在任何地方使用全局容器
        /// </summary>
        public IWindsorContainer Container
        {
            // The field is static, so every Global instance returns the container built once in
            // Application_Start; before that it is null.
            get { return container; }
        }

        #endregion
    }
}
