/*
 * Reads and writes Department rows through the DBBase helpers. Arguments bind by position, so @pN
 * in the SQL is the N-th value after it. A new department takes its id from NewId before the
 * insert. GetDepAndEmpListByPid merges a department query and an employee query into one list of
 * Department objects, renaming employee columns so that Query fills Department properties by name.
 */
using System.Collections.Generic;
using LANNOVEX.Model;

namespace LANNOVEX.Persistence
{
    /// <summary>
    /// 部门数据访问
    /// </summary>
    public class DepartmentDB : DBBase
    {
        /// <summary>
        /// Shared column list. Callers append their own WHERE or ORDER BY.
        /// </summary>
        private const string Select = "SELECT Id, Pid, DName, Description FROM Department";

        public void NewDepartment(Department department)
        {
            // The id is written onto the caller's object, so after the insert the caller holds the
            // stored id.
            department.Id = NewId("Department");
            Execute("INSERT INTO Department (Id, Pid, DName, Description) VALUES (@p0, @p1, @p2, @p3)",
                department.Id, department.Pid, department.DName, department.Description);
        }

        public Department GetDepartmentDetail(int id)
        {
            return Detail<Department>(Select + " WHERE Id = @p0", id);
        }

        public void UpdateDepartment(Department department)
        {
            // Id is the first argument because it is @p0, even though the SQL uses it last.
            Execute("UPDATE Department SET Pid = @p1, DName = @p2, Description = @p3 WHERE Id = @p0",
                department.Id, department.Pid, department.DName, department.Description);
        }

        public void DeleteDepartment(int id)
        {
            Execute("DELETE FROM Department WHERE Id = @p0", id);
        }

        public IList<Department> GetDepartmentListByPid(int pid)
        {
            return Query<Department>(Select + " WHERE Pid = @p0 ORDER BY Id", pid);
        }

        /// <summary>
        /// The sub-departments of pid (Type "department"), then the employees of pid as Department
        /// objects (Type "employee").
        /// </summary>
        public IList<Department> GetDepAndEmpListByPid(int pid)
        {
            // The literal 'department' AS Type fills the Type property, which sets these rows
            // apart from the employee rows added below.
            List<Department> list = new List<Department>(Query<Department>("SELECT Id, Pid, DName, Description, 'department' AS Type FROM Department WHERE Pid = @p0 ORDER BY Id", pid));
            // Did AS Pid, EmpName AS DName and EmpPosition AS Position put employee data into
            // Department properties. Query skips any column with no matching property and leaves
            // NULL columns at their default. Because only employees of pid are selected,
            // DepartmentName is the name of pid's department.
            list.AddRange(Query<Department>("SELECT e.Id, e.Did AS Pid, e.EmpName AS DName, e.Description, e.EmpCode, e.EmpPosition AS Position, e.EmpSex, e.EmpTelephone, "
                + "'employee' AS Type, d.DName AS DepartmentName FROM Employees e LEFT JOIN Department d ON d.Id = e.Did WHERE e.Did = @p0 ORDER BY e.Id", pid));
            return list;
        }

        public IList<Department> GetAllDepartment()
        {
            return Query<Department>(Select + " ORDER BY Id");
        }
    }
}
