/*
 * Employees rows: login, create, update, delete, lookups and password change. Values bind
 * positionally to @p0, @p1, and so on. Login and ChangePassword both match on EmpCode and Password
 * in SQL. ChangePassword treats zero affected rows as a wrong code or old password. DeleteEmployee
 * clears the employee's RoleMembers rows before the employee row. GetEmployeeRoles reads those
 * same membership rows.
 */
using System;
using System.Collections.Generic;
using LANNOVEX.Model;

namespace LANNOVEX.Persistence
{
    /// <summary>
    /// 员工数据访问
    /// </summary>
    public class EmployeeDB : DBBase
    {
        private const string Columns = "Id, EmpCode, EmpName, EmpSex, EmpAge, EmpBirthDay, EmpCardNo, EmpPosition, EmpTelephone, EmpAddress, Password, Description, Did, IsAdmin";

        /// <summary>
        /// True with the employee when code and password match; false and null otherwise.
        /// </summary>
        public bool EmployeeLoginIn(string username, string password, out Employees employee)
        {
            // Both values go in as parameters. With no matching row, Detail returns null, so the
            // method returns false and the out value is null.
            employee = Detail<Employees>("SELECT " + Columns + " FROM Employees WHERE EmpCode = @p0 AND Password = @p1", username, password);
            return employee != null;
        }

        public void NewEmployee(Employees employee)
        {
            // NewId increments this table's row in Stream and then reads it back, giving the new
            // id.
            employee.Id = NewId("Employees");
            // Fourteen values for @p0 to @p13. A null property is stored as DBNull by DBBase.
            Execute("INSERT INTO Employees (" + Columns + ") VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13)",
                employee.Id, employee.EmpCode, employee.EmpName, employee.EmpSex, employee.EmpAge, employee.EmpBirthDay, employee.EmpCardNo,
                employee.EmpPosition, employee.EmpTelephone, employee.EmpAddress, employee.Password, employee.Description, employee.Did, employee.IsAdmin);
        }

        /// <summary>
        /// The password is written only when hasPwd is true.
        /// </summary>
        public void UpdateEmployee(Employees employee, bool hasPwd)
        {
            // Password is always passed as @p13. When hasPwd is false the SQL has no ", Password =
            // @p13", so the parameter is bound but unused and the stored password stays. The other
            // indexes match the argument order, for example Description is @p10 and IsAdmin is
            // @p12.
            Execute("UPDATE Employees SET EmpCode = @p1, EmpName = @p2, EmpSex = @p3, EmpAge = @p4, EmpBirthDay = @p5, EmpCardNo = @p6, EmpPosition = @p7, "
                + "EmpTelephone = @p8, EmpAddress = @p9, Description = @p10, Did = @p11, IsAdmin = @p12" + (hasPwd ? ", Password = @p13" : "") + " WHERE Id = @p0",
                employee.Id, employee.EmpCode, employee.EmpName, employee.EmpSex, employee.EmpAge, employee.EmpBirthDay, employee.EmpCardNo,
                employee.EmpPosition, employee.EmpTelephone, employee.EmpAddress, employee.Description, employee.Did, employee.IsAdmin, employee.Password);
        }

        /// <summary>
        /// Removes the employee and the employee's role memberships.
        /// </summary>
        public void DeleteEmployee(int id)
        {
            // Memberships go first, so no RoleMembers row is left pointing at the deleted id. The
            // two statements share a connection only inside an ambient transaction.
            Execute("DELETE FROM RoleMembers WHERE Eid = @p0", id);
            Execute("DELETE FROM Employees WHERE Id = @p0", id);
        }

        public IList<Employees> GetEmployeesListByDid(int did)
        {
            return Query<Employees>("SELECT " + Columns + " FROM Employees WHERE Did = @p0 ORDER BY Id", did);
        }

        public Employees GetEmployeeDetail(int id)
        {
            return Detail<Employees>("SELECT " + Columns + " FROM Employees WHERE Id = @p0", id);
        }

        public string GetEmployeeName(int id)
        {
            // ExecuteScalar gives null when no row matches, and the cast then returns null.
            return (string)Scalar("SELECT EmpName FROM Employees WHERE Id = @p0", id);
        }

        public IList<Employees> GetAllEmployees()
        {
            return Query<Employees>("SELECT " + Columns + " FROM Employees ORDER BY Id");
        }

        public bool IsExistsEmpCode(string empcode)
        {
            // COUNT(*) comes back as the provider's numeric type, and Convert.ToInt32 normalises
            // it. For example, a count of 1 gives true.
            return Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Employees WHERE EmpCode = @p0", empcode)) > 0;
        }

        /// <summary>
        /// Throws when code and old password don't match.
        /// </summary>
        public void ChangePassword(string username, string password, string newpassword)
        {
            // Arguments are code (@p0), old password (@p1) and new password (@p2). A return of 0
            // means no row matched both code and old password. If several rows match, all are
            // updated and no exception is thrown.
            if (Execute("UPDATE Employees SET Password = @p2 WHERE EmpCode = @p0 AND Password = @p1", username, password, newpassword) == 0)
            {
                throw new ArgumentException("用户名或原密码错误");
            }
        }

        public IList<RoleMembers> GetEmployeeRoles(int EmpId)
        {
            // Only Rid and Eid are selected, so only those properties of RoleMembers are filled.
            return Query<RoleMembers>("SELECT Rid, Eid FROM RoleMembers WHERE Eid = @p0", EmpId);
        }
    }
}
