namespace CynoRio.IxroTix
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    public class IxroTix
    {
        #region Fields
        /// <summary>
        /// Holds the most recently resolved method so the Catch and Finally events can report it.
        /// </summary>
        private MethodInfo _lastMethod;
        #endregion Fields


        #region Events
        /// <summary>
        /// Event that is generated if a TryCatch or TryCatchFinally routine caught an exception.
        /// </summary>
        public event CatchEventHandler Catch;
        /// <summary>
        /// Event that is generated if a TryCatchFinally or TryFinally routine is executed.
        /// </summary>
        public event FinallyEventHandler Finally;
        #endregion Events

        /// <summary>
        /// This is a TryCatch block. Finally block is omitted.
        /// Used by an instantiation of this class.
        /// </summary>
        /// <returns>Return value of the called method.</returns>
        public object TryCatch(object obj, string methodName, List<object> parameters)
        {
            return RunMethod(obj, null, methodName, parameters, false);
        }

        /// <summary>
        /// This is a TryCatch block with Finally block.
        /// Used by an instantiation of this class.
        /// </summary>
        /// <returns>Return value of the called method.</returns>
        public object TryCatchFinally(object obj, string methodName, List<object> parameters)
        {
            return RunMethod(obj, null, methodName, parameters, true);
        }

        /// <summary>
        /// This is a TryFinally block. It is a formal TryCatch block without any active Catch route.
        /// Used by an instantiation of this class.
        /// </summary>
        /// <returns>Return value of the called method.</returns>
        public object TryFinally(object obj, string methodName, List<object> parameters)
        {
            // Exceptions are not caught here. Finally is raised and the exception still reaches
            // the caller.
            try
            {
                return RunMethod(obj, null, methodName, parameters);
            }
            finally
            {
                if (this.Finally != null)
                    this.Finally(this, _lastMethod);
            }
        }

        /// <summary>
        /// This is a TryCatch block. Finally block is omitted.
        /// Used for statics.
        /// </summary>
        /// <returns>Return value of the called method.</returns>
        public object TryCatch(Type type, string methodName, List<object> parameters)
        {
            return RunMethod(null, type, methodName, parameters, false);
        }

        /// <summary>
        /// This is a TryCatch block with Finally block.
        /// Used for statics.
        /// </summary>
        /// <returns>Return value of the called method.</returns>
        public object TryCatchFinally(Type type, string methodName, List<object> parameters)
        {
            return RunMethod(null, type, methodName, parameters, true);
        }

        /// <summary>
        /// This is a TryFinally block. It is a formal TryCatch block without any active Catch route.
        /// Used for statics.
        /// </summary>
        /// <returns>Return value of the called method.</returns>
        public object TryFinally(Type type, string methodName, List<object> parameters)
        {
            try
            {
                return RunMethod(null, type, methodName, parameters);
            }
            finally
            {
                if (this.Finally != null)
                    this.Finally(this, _lastMethod);
            }
        }

        /// <summary>
        /// Runs the TryCatch or TryCatchFinally routine.
        /// </summary>
        /// <param name="obj">Object that should be processed. If type is given this has to be null.</param>
        /// <param name="type">Type that should be processed for static methods. If an object is given this has to be null.</param>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="parameters">All parameters in the exact order that the method expects.</param>
        /// <param name="doFinally">If TRUE a TryCatchFinally routine is run. If FALSE a TryCatch routine is run. </param>
        /// <returns>Return value of the called method.</returns>
        private object RunMethod(object obj, Type type, string methodName, List<object> parameters, bool doFinally)
        {
            try
            {
                return RunMethod(obj, type, methodName, parameters);
            }
            catch (TargetInvocationException ex)
            {
                if (this.Catch != null)
                    this.Catch(this, _lastMethod, ex.InnerException);
                // Null is also a valid return of a successful call, so it cannot tell a caught
                // failure apart from a real result.
                return null;
            }
            finally
            {
                // _lastMethod is still the previous call's method, or null, when GetMethod threw
                // before it was assigned. Because it is shared per instance, concurrent calls on
                // one IxroTix can report another call's method.
                if (doFinally && this.Finally != null)
                    this.Finally(this, _lastMethod);
            }
        }

        /// <summary>
        /// Runs the method by finding the correct type of method first and by invoking after this.
        /// </summary>
        /// <param name="obj">Object that should be processed. If type is given this has to be null.</param>
        /// <param name="type">Type that should be processed for static methods. If an object is given this has to be null.</param>
        /// <param name="parameters">All parameters in the exact order that the method expects.</param>
        /// <returns>Return value of the called method.</returns>
        private object RunMethod(object obj, Type type, string methodName, List<object> parameters)
        {
            _lastMethod = this.GetMethod(obj, type, methodName, parameters);
            // For a static method the target is passed as null, so a static method can also be
            // reached through an object. Invoke wraps exceptions thrown inside the method in
            // TargetInvocationException.
            return _lastMethod.Invoke(_lastMethod.IsStatic ? null : obj, parameters.ToArray());
        }

        /// <summary>
        /// Gets the method by looking for the type and the possible generic arguments in this type.
        /// </summary>
        /// <param name="obj">Object that should be processed. If type is given this has to be null.</param>
        /// <param name="type">Type that should be processed for static methods. If an object is given this has to be null.</param>
        /// <param name="parameters">All parameters in the exact order that the method expects.</param>
        /// <returns>MethodInfo of type MethodInfo with all information required to run the method.</returns>
        private MethodInfo GetMethod(object obj, Type type, string methodName, List<object> parameters) 
        {
            // Exact lookup uses each argument's runtime type; with a null argument, which has no
            // type, only the overload search below runs. An empty list looks up the
            // parameterless overload.
            MethodInfo method = parameters.Contains(null) ? null : (type ?? obj.GetType()).GetMethod(methodName, parameters.Select(p => p.GetType()).ToArray());
            if (method == null)
                method = GetMethodSmart(type ?? obj.GetType(), methodName, parameters);
            if (method == null)
                throw new MissingMethodException((type ?? obj.GetType()).FullName, methodName);

            if (method.IsGenericMethod)
            {
                Type[] methodParams = method.GetGenericArguments();
                for(int i=0;i<methodParams.Length;i++)
                {
                    // A type parameter is taken from the argument it types, so
                    // Foo<T>(IEnumerable<T>) with a List<int> runs as Foo<int>. One that no
                    // argument gives is closed as object when its base type is object (an
                    // unconstrained T); otherwise it stays open, and MakeGenericMethod then fails.
                    Type inferred = InferTypeArgument(methodParams[i], method.GetParameters(), parameters);
                    if (inferred != null)
                        methodParams[i] = inferred;
                    else if (String.IsNullOrEmpty(methodParams[i].FullName) && methodParams[i].BaseType == typeof(object))
                        methodParams[i] = typeof(object);
                }
                method = method.MakeGenericMethod(methodParams);
            }
            return method;
        }

        /// <summary>
        /// Fallback when the exact lookup fails. Returns the first overload in GetMethods order
        /// whose parameter count matches and whose every parameter passes the check below, so with
        /// several candidates the chosen one depends on reflection order. Returns null when none
        /// match, and GetMethod then throws MissingMethodException.
        /// </summary>
        private MethodInfo GetMethodSmart(Type type, string methodName, List<object> parameters)
        {
            foreach (MethodInfo method in type.GetMethods())
            {
                if (method.Name == methodName)
                {
                    bool found = false;
                    ParameterInfo[] methodParameters = method.GetParameters();
                    if (methodParameters.Length == parameters.Count)
                    {
                        found = true;
                        for (int i = 0; i < methodParameters.Length && found; i++)
                        {
                            // The argument fits when the parameter type is assignable from the
                            // argument type. For a generic parameter such as IEnumerable<T>, a
                            // List<int> argument matches through its implemented interfaces instead.
                            // A null argument fits a reference or Nullable parameter.
                            if (parameters[i] == null)
                                found &= !methodParameters[i].ParameterType.IsValueType || Nullable.GetUnderlyingType(methodParameters[i].ParameterType) != null;
                            else
                                found &= methodParameters[i].ParameterType.IsAssignableFrom(parameters[i].GetType()) ||
                                    (methodParameters[i].ParameterType.IsGenericType &&
                                        IsAssignableToGenericType(parameters[i].GetType(), methodParameters[i].ParameterType));
                        }
                    }
                    if (found)
                        return method;
                }
            }
            return null;
        }

        /// <summary>
        /// The type that the arguments give a method's type parameter: the argument's own type
        /// where the parameter is typed by it directly, else the matching type argument of the
        /// argument's type, its base types or interfaces (List&lt;int&gt; for IEnumerable&lt;T&gt;
        /// gives int). Null when no argument tells.
        /// </summary>
        static Type InferTypeArgument(Type typeParameter, ParameterInfo[] methodParameters, List<object> parameters)
        {
            for (int i = 0; i < methodParameters.Length; i++)
            {
                Type parameterType = methodParameters[i].ParameterType;
                if (parameters[i] == null)
                    continue;
                if (parameterType == typeParameter)
                    return parameters[i].GetType();
                if (!parameterType.IsGenericType)
                    continue;
                int position = Array.IndexOf(parameterType.GetGenericArguments(), typeParameter);
                if (position < 0)
                    continue;
                for (Type given = parameters[i].GetType(); given != null; given = given.BaseType)
                    foreach (Type candidate in given.GetInterfaces().Concat(new[] { given }))
                        if (candidate.IsGenericType && candidate.GetGenericTypeDefinition() == parameterType.GetGenericTypeDefinition())
                            return candidate.GetGenericArguments()[position];
            }
            return null;
        }

        /// <summary>
        /// Walks the interfaces, then the type itself, then each base type in turn until BaseType
        /// is null. For example List&lt;int&gt; against IEnumerable&lt;T&gt; matches on the
        /// interface step.
        /// </summary>
        static bool IsAssignableToGenericType(Type givenType, Type genericType)
        {
            var interfaceTypes = givenType.GetInterfaces();

            // A parameter type such as IEnumerable<T> is not the generic definition itself, so the
            // second test compares GUID, Name and Assembly to treat it as the same open type.
            if (interfaceTypes.Any(it => it.IsGenericType && it.GetGenericTypeDefinition() == genericType ||
                    it.GUID == genericType.GUID && it.Name == genericType.Name && it.Assembly == genericType.Assembly))
                return true;

            if (givenType.IsGenericType && givenType.GetGenericTypeDefinition() == genericType)
                return true;

            Type baseType = givenType.BaseType;
            if (baseType == null) return false;

            return IsAssignableToGenericType(baseType, genericType);
        }
    }


    #region EventHandler
    public delegate void CatchEventHandler(object sender, MethodInfo method, Exception e);
    public delegate void FinallyEventHandler(object sender, MethodInfo method);
    #endregion EventHandler
}
