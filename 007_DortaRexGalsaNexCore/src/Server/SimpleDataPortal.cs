using System;
using DortaRex.GalsaNex.Core.CSLACore;
using System.Linq;
using System.Reflection;

namespace DortaRex.GalsaNex.Core.Server
{
    /// <summary>
    /// Runs a business object's DataPortal_ methods in this process: it makes the object, picks
    /// the method by name and by the criteria's type (the most derived class and the closest
    /// parameter type win; without a match, the parameterless method), calls it and sets the
    /// object's new/old state. A failing method comes out as a DataPortalException whose inner
    /// exception is the method's own.
    /// </summary>
    public class SimpleDataPortal : IDataPortalServer
    {
        public DataPortalResult Create(Type objectType, object criteria, DataPortalContext context)
        {
            object obj = null;
            try
            {
                context?.Apply();
                obj = CreateInstance(objectType, context);
                var bb = obj as BusinessBase;
                if (bb != null) bb.MarkNewInternal();
                CallMethod(obj, "DataPortal_Create", criteria);
                return new DataPortalResult(obj);
            }
            catch (Exception ex)
            {
                throw Fail("DataPortal_Create", objectType, ex, obj);
            }
        }

        public DataPortalResult Fetch(Type objectType, object criteria, DataPortalContext context)
        {
            object obj = null;
            try
            {
                context?.Apply();
                obj = CreateInstance(objectType, context);
                var bb = obj as BusinessBase;
                if (bb != null) bb.MarkOldInternal();
                CallMethod(obj, "DataPortal_Fetch", criteria);
                return new DataPortalResult(obj);
            }
            catch (Exception ex)
            {
                throw Fail("DataPortal_Fetch", objectType, ex, obj);
            }
        }

        /// <summary>
        /// A business object is inserted, updated or deleted as its state says; a command is
        /// executed; anything else (a list, for one) runs its DataPortal_Update.
        /// </summary>
        public DataPortalResult Update(object obj, DataPortalContext context)
        {
            string method = "DataPortal_Update";
            try
            {
                context?.Apply();
                CheckAccess(obj.GetType(), context);
                var bb = obj as BusinessBase;
                if (bb != null)
                {
                    if (bb.IsDeleted)
                    {
                        if (!bb.IsNew)
                        {
                            method = "DataPortal_DeleteSelf";
                            CallMethod(obj, method, null);
                        }
                        bb.MarkNewInternal();
                    }
                    else
                    {
                        method = bb.IsNew ? "DataPortal_Insert" : "DataPortal_Update";
                        CallMethod(obj, method, null);
                        bb.MarkOldInternal();
                    }
                }
                else if (obj is CommandBase)
                {
                    method = "DataPortal_Execute";
                    CallMethod(obj, method, null);
                }
                else
                {
                    CallMethod(obj, method, null);
                }
                return new DataPortalResult(obj);
            }
            catch (Exception ex)
            {
                throw Fail(method, obj.GetType(), ex, obj);
            }
        }

        /// <summary>
        /// Runs DataPortal_Delete(criteria) on a new object of the criteria's type.
        /// </summary>
        public DataPortalResult Delete(object criteria, DataPortalContext context)
        {
            Type objectType = GetObjectType(criteria);
            object obj = null;
            try
            {
                context?.Apply();
                obj = CreateInstance(objectType, context);
                CallMethod(obj, "DataPortal_Delete", criteria);
                return new DataPortalResult();
            }
            catch (Exception ex)
            {
                throw Fail("DataPortal_Delete", objectType, ex, obj);
            }
        }

        internal static Type GetObjectType(object criteria)
        {
            var cb = criteria as CriteriaBase;
            if (cb != null && cb.ObjectType != null) return cb.ObjectType;
            // a criteria class nested in its business class
            Type type = criteria.GetType();
            return type.IsNested ? type.DeclaringType : type;
        }

        /// <summary>
        /// With server security on, a remote caller who has not logged in reaches only the classes
        /// marked INoAuthRequired.
        /// </summary>
        private static void CheckAccess(Type objectType, DataPortalContext context)
        {
            if (context != null && context.IsRemotePortal && AppConfig.EnableServerSecurity &&
                !typeof(Security.INoAuthRequired).IsAssignableFrom(objectType) &&
                (context.Principal == null || !context.Principal.Identity.IsAuthenticated))
                throw new System.Security.SecurityException("Not logged in: " + objectType.Name + " is not served.");
        }

        private static object CreateInstance(Type objectType, DataPortalContext context)
        {
            CheckAccess(objectType, context);
            return Activator.CreateInstance(objectType, true);
        }

        private static Exception Fail(string method, Type objectType, Exception ex, object obj)
        {
            if (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
            return new DataPortalException(objectType.Name + "." + method + " failed (" + ex.Message + ")", ex, new DataPortalResult(obj));
        }

        /// <summary>
        /// The method that a call with these criteria runs, or null.
        /// </summary>
        internal static MethodInfo FindMethod(Type objectType, string name, object criteria)
        {
            MethodInfo parameterless = null;
            for (Type t = objectType; t != null; t = t.BaseType)
            {
                var methods = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                               .Where(m => m.Name == name).ToList();
                if (criteria != null)
                {
                    MethodInfo best = null;
                    foreach (MethodInfo m in methods)
                    {
                        ParameterInfo[] ps = m.GetParameters();
                        if (ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(criteria) &&
                            (best == null || best.GetParameters()[0].ParameterType.IsAssignableFrom(ps[0].ParameterType)))
                            best = m;
                    }
                    if (best != null) return best;
                }
                if (parameterless == null)
                    parameterless = methods.FirstOrDefault(m => m.GetParameters().Length == 0);
            }
            return parameterless;
        }

        private static void CallMethod(object obj, string name, object criteria)
        {
            MethodInfo method = FindMethod(obj.GetType(), name, criteria);
            if (method == null)
                throw new NotSupportedException(string.Format("{0} does not implement {1}.", obj.GetType().Name, name));
            method.Invoke(obj, method.GetParameters().Length == 1 ? new[] { criteria } : null);
        }
    }
}
