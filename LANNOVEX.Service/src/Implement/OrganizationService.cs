/*
 * Forwards department and employee operations to two data-access objects: department calls go to
 * DepartmentDB, and employee, login, password and role-membership calls go to EmployeeDB, with no
 * logic of its own between them. The class carries Castle's Transactional and
 * UsesAutomaticSessionCreation markers, and only the employee create, update and delete methods
 * are marked to require a transaction.
 */
using System.Collections.Generic;
using Castle.Services.Transaction;
using Castle.Facilities.IBatisNetIntegration;
using LANNOVEX.Model;
using LANNOVEX.Service;
using LANNOVEX.Component;
using LANNOVEX.Service.Interface;
using LANNOVEX.Persistence;

namespace LANNOVEX.Service.Implement
{
    /// <summary>
    /// 人力资源Service
    /// </summary>
    [Transactional, UsesAutomaticSessionCreation]
    public class OrganizationService : IOrganizationService
    {
        /// <summary>
        /// Both fields are set once in the constructor; EmployeeDB serves every employee, login and
        /// role lookup, DepartmentDB every department call.
        /// </summary>
        private EmployeeDB _employee = null;
        private DepartmentDB _department = null;

        public OrganizationService(EmployeeDB employee, DepartmentDB department)
        {
            _employee = employee;
            _department = department;
        }


        public void NewDepartment(Department department)
        {
            _department.NewDepartment(department);
        }
        public Department GetDepartmentDetail(int id)
        {
            return _department.GetDepartmentDetail(id);
        }
        public void UpdateDepartment(Department department)
        {
            _department.UpdateDepartment(department);
        }
        public void DeleteDepartment(int id)
        {
            _department.DeleteDepartment(id);
        }
        public IList<Department> GetDepartmentListByPid(int pid)
        {
            return _department.GetDepartmentListByPid(pid);
        }
        /// <summary>
        /// Although named for departments and employees, this returns Department items only,
        /// exactly as DepartmentDB produces them.
        /// </summary>
        public IList<Department> GetDepAndEmpListByPid(int pid)
        {
            return _department.GetDepAndEmpListByPid(pid);
        }

        public IList<Department> GetAllDepartment()
        {
            return _department.GetAllDepartment();
        }


        /// <summary>
        /// The bool result and the out employee both come straight from EmployeeDB; how a failed
        /// login fills employee is decided there.
        /// </summary>
        public bool EmployeeLoginIn(string username, string password, out Employees employee)
        {
            return _employee.EmployeeLoginIn(username, password, out employee);
        }
        [Transaction(TransactionMode.Requires)]
        public void NewEmployee(Employees employee)
        {
            _employee.NewEmployee(employee);
        }
        [Transaction(TransactionMode.Requires)]
        public void UpdateEmployee(Employees employee, bool hasPwd)
        {
            // hasPwd is passed through unchanged; whether the password field is written depends on
            // how EmployeeDB reads it.
            _employee.UpdateEmployee(employee, hasPwd);
        }
        [Transaction(TransactionMode.Requires)]
        public void DeleteEmployee(int id)
        {
            _employee.DeleteEmployee(id);
        }

        public IList<Employees> GetEmployeesListByDid(int did)
        {
            return _employee.GetEmployeesListByDid(did);
        }

        public Employees GetEmployeeDetail(int id)
        {
            return _employee.GetEmployeeDetail(id);
        }
        public string GetEmployeeName(int id)
        {
            return _employee.GetEmployeeName(id);
        }
        public IList<Employees> GetAllEmployees()
        {
            return _employee.GetAllEmployees();
        }

        public bool IsExistsEmpCode(string empcode)
        {
            return _employee.IsExistsEmpCode(empcode);
        }

        /// <summary>
        /// Hands the username, current password and new password to EmployeeDB unchanged.
        /// </summary>
        public void ChangePassword(string username, string password, string newpassword)
        {
            _employee.ChangePassword(username, password, newpassword);
        }
        public IList<RoleMembers> GetEmployeeRoles(int EmpId)
        {
            return _employee.GetEmployeeRoles(EmpId);
        }

    }

}
