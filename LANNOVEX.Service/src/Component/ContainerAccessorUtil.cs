using System.Web;
using Castle.Windsor;

namespace LANNOVEX.Component
{
    /// <summary>
    /// 取得应用程序的组件容器
    /// </summary>
    public class ContainerAccessorUtil
    {
        /// <summary>
        /// The container of the running HttpApplication (Global implements IContainerAccessor).
        /// </summary>
        public static IWindsorContainer GetContainer()
        {
            IContainerAccessor accessor = (IContainerAccessor)HttpContext.Current.ApplicationInstance;
            return accessor.Container;
        }
    }
}
