using System;
using System.Reflection;
using System.Web.UI;
using Castle.Windsor;

namespace LANNOVEX.Component
{
    /// <summary>
    /// 页面基类: before Page_Load, each public writable property of the page whose name is a
    /// component key in the container (org, file, rights) is set to that component.
    /// </summary>
    public class PageBase : Page
    {
        protected override void OnInit(EventArgs e)
        {
            IWindsorContainer container = ContainerAccessorUtil.GetContainer();
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanWrite && container.Kernel.HasComponent(property.Name))
                {
                    property.SetValue(this, container.Resolve(property.Name, property.PropertyType), null);
                }
            }
            base.OnInit(e);
        }
    }
}
