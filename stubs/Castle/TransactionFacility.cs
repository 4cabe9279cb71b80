// Stand-in for Castle's automatic transaction management facility, written from how the project
// uses it: each method marked [Transaction] of a component runs in a
// System.Transactions.TransactionScope that commits when the method returns and rolls back when it
// throws. It is registered in the castle section of the configuration.
using System;
using System.Reflection;
using System.Transactions;
using Castle.Core;
using Castle.DynamicProxy;
using Castle.MicroKernel;
using Castle.MicroKernel.Facilities;
using Castle.MicroKernel.ModelBuilder;
using Castle.MicroKernel.Registration;

namespace Castle.Services.Transaction
{
    /// <summary>
    /// Adds the transaction interceptor to every component that has a method marked [Transaction].
    /// </summary>
    public class TransactionFacility : AbstractFacility, IContributeComponentModelConstruction
    {
        protected override void Init()
        {
            Kernel.Register(Component.For<TransactionInterceptor>().LifestyleTransient());
            Kernel.ComponentModelBuilder.AddContributor(this);
        }

        public void ProcessModel(IKernel kernel, ComponentModel model)
        {
            foreach (MethodInfo method in model.Implementation.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (method.IsDefined(typeof(TransactionAttribute), true))
                {
                    model.Interceptors.Add(new InterceptorReference(typeof(TransactionInterceptor)));
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Runs a method marked [Transaction] in a TransactionScope; other methods run as they are.
    /// </summary>
    public class TransactionInterceptor : IInterceptor
    {
        public void Intercept(IInvocation invocation)
        {
            MethodInfo method = invocation.MethodInvocationTarget ?? invocation.Method;
            if (!method.IsDefined(typeof(TransactionAttribute), true))
            {
                invocation.Proceed();
                return;
            }
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required))
            {
                invocation.Proceed();
                scope.Complete();
            }
        }
    }
}
