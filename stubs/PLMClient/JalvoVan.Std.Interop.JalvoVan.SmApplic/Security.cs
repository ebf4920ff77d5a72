// Stand-in for the PLM client (SmApplic COM server): authorization contexts (objects with users
// in roles) and class authorization, kept in memory as the host and the parts assign them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalvoVan.Std.Interop.JalvoVan.SmApplic
{
    /// <summary>
    /// Keeps authorization in memory on the session's security object: AssignUserRoleInContext
    /// appends (context class, context object, user, role) tuples, and AssignAuthorizationContextEx
    /// appends object-to-context links without using its behavior argument. Each lookup builds new
    /// context objects, which read those lists when queried, take logins from the session's users
    /// and take roles from Roles; a role id missing from Roles gives a role with only its id. The
    /// checks read the user's denied classes, and for operations also the denied operations and
    /// whether the logged-on user is found.
    /// </summary>
    public interface ISmUser { int Id { get; } string LogIn { get; } }
    public interface ISmRole { int Id { get; } string Name { get; } }

    public interface ISmRawUser { ISmObject SmObject { get; } }
    public class SmUserClass : ISmUser, ISmRawUser { public int Id { get; set; } public string LogIn { get; set; } public ISmObject SmObject { get; set; } }
    public class SmRoleClass : ISmRole { public int Id { get; set; } public string Name { get; set; } }

    public interface ISmUsers { int Count { get; } ISmUser this[int index] { get; } }
    public interface ISmRoles { int Count { get; } ISmRole this[int index] { get; } }
    public class SmUsersClass : List<ISmUser>, ISmUsers { }
    public class SmRolesClass : List<ISmRole>, ISmRoles { }

    public interface ISmAuthorizationContext
    {
        short ClassId { get; }
        int ObjectId { get; }
        ISmUsers GetAllUsers();
        ISmRoles GetRolesAssigmentsForUser(int userId);
    }

    /// <summary>The users and their roles in the context of one object.</summary>
    public class SmAuthorizationContextClass : ISmAuthorizationContext
    {
        internal SmSecurityClass security;
        public short ClassId { get; set; }
        public int ObjectId { get; set; }
        public ISmUsers GetAllUsers()
        {
            SmUsersClass users = new SmUsersClass();
            foreach (int id in security.Assignments.Where(a => a.Item1 == ClassId && a.Item2 == ObjectId).Select(a => a.Item3).Distinct())
            {
                SmUserMetaInfoClass.User u = security.session.UserMetaInfoObject.Users.Find(x => x.Id == id);
                users.Add(new SmUserClass { Id = id, LogIn = u == null ? null : u.Login });
            }
            return users;
        }
        public ISmRoles GetRolesAssigmentsForUser(int userId)
        {
            SmRolesClass roles = new SmRolesClass();
            foreach (int id in security.Assignments.Where(a => a.Item1 == ClassId && a.Item2 == ObjectId && a.Item3 == userId).Select(a => a.Item4).Distinct())
                roles.Add(security.Roles.Find(r => r.Id == id) ?? new SmRoleClass { Id = id });
            return roles;
        }
    }

    public interface ISmAuthorizationContexts
    {
        int Count { get; }
        ISmAuthorizationContext this[int index] { get; }
        int IndexOfById(short classId, int objectId);
    }

    public class SmAuthorizationContextsClass : List<ISmAuthorizationContext>, ISmAuthorizationContexts
    {
        public int IndexOfById(short classId, int objectId) { return FindIndex(c => c.ClassId == classId && c.ObjectId == objectId); }
    }

    public interface ISmSecurity
    {
        ISmAuthorizationContext AuthorizationContextFromSmObject(ISmObject smObject);
        ISmAuthorizationContexts GetAuthorizationContextsOfSmObject(ISmObject smObject);
        ISmUsers GetAllUsers();
        void AssignAuthorizationContextEx(ISmObject smObject, ISmAuthorizationContext context, ISmBehavior behavior);
    }

    public interface ISmRawSecurity
    {
        void AssignUserRoleInContext(int userId, int roleId, short classId, int objectId);
        bool IsClassAuthorized(int userId, short classId);
    }

    public class SmSecurityClass : ISmSecurity, ISmRawSecurity
    {
        internal readonly SmSessionClass session;
        internal SmSecurityClass(SmSessionClass session) { this.session = session; }
        /// <summary>(context class, context object, user, role) assignments.</summary>
        public readonly List<Tuple<short, int, int, int>> Assignments = new List<Tuple<short, int, int, int>>();
        /// <summary>Which objects (class, id) stand in which contexts (class, id).</summary>
        public readonly List<Tuple<short, int, short, int>> ObjectContexts = new List<Tuple<short, int, short, int>>();
        public readonly List<SmRoleClass> Roles = new List<SmRoleClass>();

        public ISmAuthorizationContext AuthorizationContextFromSmObject(ISmObject smObject)
        {
            return new SmAuthorizationContextClass { security = this, ClassId = smObject.ClassId, ObjectId = smObject.ObjectId };
        }
        public ISmAuthorizationContexts GetAuthorizationContextsOfSmObject(ISmObject smObject)
        {
            SmAuthorizationContextsClass r = new SmAuthorizationContextsClass();
            foreach (var c in ObjectContexts.Where(c => c.Item1 == smObject.ClassId && c.Item2 == smObject.ObjectId))
                r.Add(new SmAuthorizationContextClass { security = this, ClassId = c.Item3, ObjectId = c.Item4 });
            return r;
        }
        public ISmUsers GetAllUsers()
        {
            SmUsersClass users = new SmUsersClass();
            foreach (SmUserMetaInfoClass.User u in session.UserMetaInfoObject.Users) users.Add(new SmUserClass { Id = u.Id, LogIn = u.Login });
            return users;
        }
        public void AssignAuthorizationContextEx(ISmObject smObject, ISmAuthorizationContext context, ISmBehavior behavior)
        {
            ObjectContexts.Add(Tuple.Create(smObject.ClassId, smObject.ObjectId, context.ClassId, context.ObjectId));
        }
        public void AssignUserRoleInContext(int userId, int roleId, short classId, int objectId)
        {
            Assignments.Add(Tuple.Create(classId, objectId, userId, roleId));
        }
        /// <summary>Whether the logged-on user may run the operation on the object (its class not denied).</summary>
        public bool IsOperationAllowedById(int operationId, ref short classId, ref int objectId)
        {
            SmUserMetaInfoClass.User u = session.UserMetaInfoObject.Users.Find(x => x.Id == session.UserMetaInfoObject.UserId);
            return session.UserLoggedOn && u != null && !u.DeniedOperations.Contains(operationId) && !u.DeniedClasses.Contains(classId);
        }
        public bool IsClassAuthorized(int userId, short classId)
        {
            SmUserMetaInfoClass.User u = session.UserMetaInfoObject.Users.Find(x => x.Id == userId);
            return u != null && !u.DeniedClasses.Contains(classId);
        }
    }
}
