using System.Collections.Generic;
using LANNOVEX.Model;
using LANNOVEX.Service;
using LANNOVEX.Component;

namespace LANNOVEX.Service.Interface
{
    /// <summary>
    /// 人力资源Service接口
    /// </summary>
    public interface IOrganizationService
    {
        /// <summary>
        /// 新建部门
        /// </summary>
        /// <param name="department"></param>
        void NewDepartment(Department department);
        /// <summary>
        /// 获取部门详细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Department GetDepartmentDetail(int id);
        /// <summary>
        /// 更新部门
        /// </summary>
        /// <param name="department"></param>
        void UpdateDepartment(Department department);
        /// <summary>
        /// 删除部门
        /// </summary>
        /// <param name="id"></param>
        void DeleteDepartment(int id);
        /// <summary>
        /// 获取子部门列表
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        IList<Department> GetDepartmentListByPid(int pid);

        /// <summary>
        /// Returns departments under pid together with their employees.
        /// </summary>
        IList<Department> GetDepAndEmpListByPid(int pid);
        IList<Department> GetAllDepartment();

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="username">帐号</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        bool EmployeeLoginIn(string username, string password, out Employees employee);
        /// <summary>
        /// 新建员工
        /// </summary>
        /// <param name="employee"></param>
        void NewEmployee(Employees employee);
        /// <summary>
        /// 更新员工
        /// </summary>
        /// <param name="employee"></param>
        void UpdateEmployee(Employees employee, bool hasPwd);
        /// <summary>
        /// 删除员工
        /// </summary>
        /// <param name="id"></param>
        void DeleteEmployee(int id);

        /// <summary>
        /// 列出某部门下的所有员工
        /// </summary>
        /// <param name="did"></param>
        /// <returns></returns>
        IList<Employees> GetEmployeesListByDid(int did);

        /// <summary>
        /// The result for an unknown id is left to EmployeeDB.
        /// </summary>
        Employees GetEmployeeDetail(int id);
        string GetEmployeeName(int id);
        IList<Employees> GetAllEmployees();

        /// <summary>
        /// Checks that an employee code is not already taken before saving a new employee.
        /// </summary>
        bool IsExistsEmpCode(string empcode);

        /// <summary>
        /// Takes the current password, but returns nothing to report success.
        /// </summary>
        void ChangePassword(string username, string password, string newpassword);
        /// <summary>
        /// EmpId is an employee id; the result lists the role memberships that control file and
        /// folder rights.
        /// </summary>
        IList<RoleMembers> GetEmployeeRoles(int EmpId);




    }
}
