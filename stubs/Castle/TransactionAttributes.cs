// Stand-in for Castle.Services.Transaction and Castle.Facilities.IBatisNetIntegration: the attribute
// types the services are marked with, written from how the project uses them. The transaction
// facility in this folder honours [Transaction]; UsesAutomaticSessionCreation only marks a class.
using System;

namespace Castle.Services.Transaction
{
    /// <summary>
    /// How a method marked [Transaction] takes part in a transaction.
    /// </summary>
    public enum TransactionMode
    {
        /// <summary>
        /// Joins the running transaction, or starts one when none runs.
        /// </summary>
        Requires
    }

    /// <summary>
    /// Marks a method that runs inside a transaction.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class TransactionAttribute : Attribute
    {
        private TransactionMode _transactionMode;

        public TransactionAttribute(TransactionMode transactionMode)
        {
            _transactionMode = transactionMode;
        }

        public TransactionMode TransactionMode
        {
            get { return _transactionMode; }
        }
    }

    /// <summary>
    /// Marks a class whose methods may be marked [Transaction].
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionalAttribute : Attribute
    {
    }
}

namespace Castle.Facilities.IBatisNetIntegration
{
    /// <summary>
    /// Marks a class whose data sessions are opened for it; here the persistence classes open
    /// their own connections, so the mark carries no behaviour.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class UsesAutomaticSessionCreationAttribute : Attribute
    {
    }
}
