// Replacement for the J# runtime (vjslib): java.lang.Class and java.lang.reflect over .NET reflection.
using System.Linq;
using System.Reflection;
using Sys = global::System;

namespace java.lang
{
    /// <summary>
    /// Provides java.lang.Class and java.lang.reflect over .NET reflection. Class keeps one cached
    /// instance per System.Type. Method, Field and Constructor wrap the matching .NET member infos.
    /// Boxes turns Java wrappers into .NET primitives on the way in, and turns Method.invoke's
    /// result back into a wrapper.
    /// </summary>
    public sealed class Class
    {
        static readonly Sys.Collections.Concurrent.ConcurrentDictionary<Sys.Type, Class> classes = new Sys.Collections.Concurrent.ConcurrentDictionary<Sys.Type, Class>();
        internal readonly Sys.Type type;
        Class(Sys.Type type) { this.type = type; }
        public static Class FromType(Sys.Type t) => t == null ? null : classes.GetOrAdd(t, x => new Class(x));
        public static Sys.Type ToType(Class c) => c?.type;
        public Sys.Type ToType() => type;
        internal static Class[] of(Sys.Type[] types) => types.Select(FromType).ToArray();
        internal static Sys.Type[] types(Class[] cs) => cs == null ? Sys.Type.EmptyTypes : cs.Select(c => c.type).ToArray();

        /// <summary>Class.forName: a Java name (Outer$Inner) looked up in every loaded assembly.</summary>
        public static Class forName(string name)
        {
            if (name == null) throw new NullPointerException();
            if (name == "java.lang.String") return FromType(typeof(string));
            string net = name.Replace('$', '+');
            Sys.Type t = Sys.Type.GetType(net, false);
            if (t == null) t = find(net, Sys.AppDomain.CurrentDomain.GetAssemblies());
            if (t == null)
            {
                // not loaded yet: the assemblies that the loaded ones reference
                var names = Sys.AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetReferencedAssemblies()).Select(n => n.FullName).Distinct().ToArray();
                t = find(net, names.Select(n => { try { return Assembly.Load(n); } catch (Sys.Exception) { return null; } }).Where(a => a != null));
            }
            if (t == null) throw new ClassNotFoundException(name);
            return FromType(t);
        }
        static Sys.Type find(string name, Sys.Collections.Generic.IEnumerable<Assembly> assemblies)
        {
            foreach (var a in assemblies) { var t = a.GetType(name, false); if (t != null) return t; }
            return null;
        }
        /// <summary>Java's names of the primitives and of System.String, which J# maps to java.lang.String.</summary>
        static readonly Sys.Collections.Generic.Dictionary<Sys.Type, string> javaNames = new Sys.Collections.Generic.Dictionary<Sys.Type, string>
        {
            { typeof(int), "int" }, { typeof(long), "long" }, { typeof(short), "short" }, { typeof(sbyte), "byte" }, { typeof(char), "char" },
            { typeof(bool), "boolean" }, { typeof(float), "float" }, { typeof(double), "double" }, { typeof(void), "void" }, { typeof(string), "java.lang.String" },
        };
        /// <summary>
        /// Array classes get the .NET full name, such as System.Int32[], not Java's descriptor
        /// form, such as [I.
        /// </summary>
        public string getName() => javaNames.TryGetValue(type, out var n) ? n : type.FullName?.Replace('+', '$') ?? type.Name;
        public object newInstance()
        {
            if (type.IsAbstract || type.IsInterface) throw new InstantiationException(getName());
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Sys.Type.EmptyTypes, null);
            if (ctor == null) throw new InstantiationException(getName());
            if (!ctor.IsPublic) throw new IllegalAccessException(getName());
            // Java's Class.newInstance passes on whatever the constructor throws, checked
            // exceptions included. Here only RuntimeException and Error pass through, and anything
            // else becomes an InstantiationException carrying its message.
            try { return ctor.Invoke(null); }
            catch (TargetInvocationException e) { throw (e.InnerException is RuntimeException || e.InnerException is Error) ? (Sys.Exception)e.InnerException : new InstantiationException(e.InnerException?.Message); }
        }
        public bool isInstance(object o) => o != null && type.IsInstanceOfType(o);
        public bool isAssignableFrom(Class c) => type.IsAssignableFrom(c.type);
        public bool isArray() => type.IsArray;
        public bool isPrimitive() => type.IsPrimitive || type == typeof(void);
        public Class getComponentType() => FromType(type.GetElementType());
        public Class[] getInterfaces() => of(type.GetInterfaces());
        public int getModifiers() => reflect.Modifier.of(type);
        const BindingFlags pub = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
        const BindingFlags decl = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
        public reflect.Method[] getMethods() => type.GetMethods(pub).Select(m => new reflect.Method(m)).ToArray();
        public reflect.Method getMethod(string name, Class[] parameterTypes) =>
            find(type.GetMethods(pub), name, parameterTypes) ?? throw new NoSuchMethodException(getName() + "." + name);
        static reflect.Method find(MethodInfo[] ms, string name, Class[] parameterTypes)
        {
            var want = types(parameterTypes);
            var m = ms.FirstOrDefault(x => x.Name == name && x.GetParameters().Select(p => p.ParameterType).SequenceEqual(want));
            return m == null ? null : new reflect.Method(m);
        }
        public reflect.Field getField(string name) =>
            type.GetField(name, pub) is FieldInfo f ? new reflect.Field(f) : throw new NoSuchFieldException(name);
        public reflect.Field[] getFields() => type.GetFields(pub).Select(f => new reflect.Field(f)).ToArray();
        public reflect.Constructor getConstructor(Class[] parameterTypes) =>
            type.GetConstructor(BindingFlags.Public | BindingFlags.Instance, null, types(parameterTypes), null) is ConstructorInfo c ? new reflect.Constructor(c) : throw new NoSuchMethodException(getName() + ".<init>");
        public override string ToString() => (type.IsInterface ? "interface " : type.IsPrimitive ? "" : "class ") + getName();
    }
}

namespace java.lang.reflect
{
    [Sys.Serializable] public class InvocationTargetException : Exception
    {
        readonly Sys.Exception target;
        public InvocationTargetException(Sys.Exception target) : base((string)null, target) { this.target = target; }
        public InvocationTargetException(Sys.Exception target, string m) : base(m, target) { this.target = target; }
        public Sys.Exception getTargetException() => target;
    }

    public static class Modifier
    {
        public const int PUBLIC = 1, PRIVATE = 2, PROTECTED = 4, STATIC = 8, FINAL = 0x10, SYNCHRONIZED = 0x20, INTERFACE = 0x200, ABSTRACT = 0x400;
        public static bool isStatic(int m) => (m & STATIC) != 0;
        internal static int of(MethodBase m) => (m.IsPublic ? PUBLIC : m.IsPrivate ? PRIVATE : m.IsFamily ? PROTECTED : 0) | (m.IsStatic ? STATIC : 0) | (m.IsAbstract ? ABSTRACT : 0) | (m.IsFinal ? FINAL : 0);
        internal static int of(FieldInfo f) => (f.IsPublic ? PUBLIC : f.IsPrivate ? PRIVATE : f.IsFamily ? PROTECTED : 0) | (f.IsStatic ? STATIC : 0) | (f.IsInitOnly || f.IsLiteral ? FINAL : 0);
        internal static int of(Sys.Type t) => (t.IsPublic || t.IsNestedPublic ? PUBLIC : 0) | (t.IsInterface ? INTERFACE | ABSTRACT : t.IsAbstract ? ABSTRACT : 0) | (t.IsSealed ? FINAL : 0);
    }

    public sealed class Method
    {
        readonly MethodInfo m;
        internal Method(MethodInfo m) { this.m = m; }
        static Sys.Type find(string name, Sys.Collections.Generic.IEnumerable<Assembly> assemblies)
        {
            foreach (var a in assemblies) { var t = a.GetType(name, false); if (t != null) return t; }
            return null;
        }
        public string getName() => m.Name;
        public Class getReturnType() => Class.FromType(m.ReturnType);
        public Class[] getParameterTypes() => Class.of(m.GetParameters().Select(p => p.ParameterType).ToArray());
        public int getModifiers() => Modifier.of(m);
        /// <summary>The exceptions the method declares: its JavaThrownExceptions attribute, "n;pkg/Class;...".</summary>
        public Class[] getExceptionTypes()
        {
            var r = new Sys.Collections.Generic.List<Class>();
            foreach (com.ms.vjsharp.cor.JavaThrownExceptions a in m.GetCustomAttributes(typeof(com.ms.vjsharp.cor.JavaThrownExceptions), true))
                foreach (string n in a.exceptions.Split(';').Skip(1))
                    if (n.Length > 0) r.Add(Class.forName(n.Replace('/', '.')));
            return r.ToArray();
        }
        /// <summary>Method.invoke: a throw inside the method comes out as InvocationTargetException.</summary>
        public object invoke(object obj, object[] args)
        {
            if (!m.IsStatic && obj == null) throw new NullPointerException();
            if (!m.IsStatic && !m.DeclaringType.IsInstanceOfType(obj)) throw new IllegalArgumentException("object is not an instance of declaring class");
            if ((args?.Length ?? 0) != m.GetParameters().Length) throw new IllegalArgumentException("wrong number of arguments");
            try { return Boxes.box(m.Invoke(obj, Boxes.unbox(args, m.GetParameters()))); }
            catch (TargetInvocationException e) { throw new InvocationTargetException(e.InnerException); }
            catch (Sys.ArgumentException e) { throw new IllegalArgumentException(e.Message); }
            catch (Sys.MemberAccessException e) { throw new IllegalAccessException(e.Message); }
        }
        public override bool Equals(object o) => o is Method x && x.m.Equals(m);
        public override int GetHashCode() => m.GetHashCode();
        /// <summary>Java's form: modifiers, return type, Class.method(parameter types) and the throws clause.</summary>
        public override string ToString()
        {
            int mod = getModifiers();
            string[] words = { (mod & Modifier.PUBLIC) != 0 ? "public" : null, (mod & Modifier.PROTECTED) != 0 ? "protected" : null, (mod & Modifier.PRIVATE) != 0 ? "private" : null,
                (mod & Modifier.ABSTRACT) != 0 ? "abstract" : null, (mod & Modifier.STATIC) != 0 ? "static" : null, (mod & Modifier.FINAL) != 0 ? "final" : null };
            string prefix = string.Join(" ", words.Where(w => w != null));
            Class[] thrown = getExceptionTypes();
            return (prefix.Length > 0 ? prefix + " " : "") + typeName(getReturnType()) + " " + Class.FromType(m.DeclaringType).getName() + "." + m.Name
                + "(" + string.Join(",", getParameterTypes().Select(typeName)) + ")"
                + (thrown.Length > 0 ? " throws " + string.Join(",", thrown.Select(c => c.getName())) : "");
        }
        static string typeName(Class c) => c.isArray() ? typeName(c.getComponentType()) + "[]" : c.getName();
    }

    public sealed class Field
    {
        readonly FieldInfo f;
        internal Field(FieldInfo f) { this.f = f; }
        static Sys.Type find(string name, Sys.Collections.Generic.IEnumerable<Assembly> assemblies)
        {
            foreach (var a in assemblies) { var t = a.GetType(name, false); if (t != null) return t; }
            return null;
        }
        public string getName() => f.Name;
        public Class getType() => Class.FromType(f.FieldType);
        public int getModifiers() => Modifier.of(f);
        /// <summary>
        /// The value comes back as .NET boxes it, an int as System.Int32, because it is not passed
        /// through Boxes.box as Method.invoke's result is. Java code therefore gets no Integer,
        /// Long or other wrapper for a primitive field, unlike Java's Field.get.
        /// </summary>
        public object get(object obj) { if (!f.IsStatic && obj == null) throw new NullPointerException(); return f.GetValue(obj); }
        public void set(object obj, object value)
        {
            if (!f.IsStatic && obj == null) throw new NullPointerException();
            try { f.SetValue(obj, Boxes.unbox(value, f.FieldType)); } catch (Sys.ArgumentException e) { throw new IllegalArgumentException(e.Message); }
        }
    }

    public sealed class Constructor
    {
        readonly ConstructorInfo c;
        internal Constructor(ConstructorInfo c) { this.c = c; }
        public Class[] getParameterTypes() => Class.of(c.GetParameters().Select(p => p.ParameterType).ToArray());
        public object newInstance(object[] args)
        {
            if (c.DeclaringType.IsAbstract) throw new InstantiationException(c.DeclaringType.FullName);
            // The argument count is not checked here as it is in Method.invoke. A wrong count
            // therefore surfaces as .NET's TargetParameterCountException rather than Java's
            // IllegalArgumentException.
            try { return c.Invoke(Boxes.unbox(args, c.GetParameters())); }
            catch (TargetInvocationException e) { throw new InvocationTargetException(e.InnerException); }
            catch (Sys.ArgumentException e) { throw new IllegalArgumentException(e.Message); }
        }
    }

    public static class Array
    {
        static Sys.Array arr(object a) => a == null ? throw new NullPointerException() : a as Sys.Array ?? throw new IllegalArgumentException("Argument is not an array");
        public static int getLength(object a) => arr(a).Length;
        /// <summary>
        /// Primitive elements come back as .NET boxed values, not Java wrappers, because the result
        /// skips Boxes.box.
        /// </summary>
        public static object get(object a, int i) { var x = arr(a); if (i < 0 || i >= x.Length) throw new ArrayIndexOutOfBoundsException(i); return x.GetValue(i); }
        public static void set(object a, int i, object v) { var x = arr(a); if (i < 0 || i >= x.Length) throw new ArrayIndexOutOfBoundsException(i); x.SetValue(Boxes.unbox(v, x.GetType().GetElementType()), i); }
        /// <summary>
        /// A null Class gives .NET's ArgumentNullException from Array.CreateInstance, where Java
        /// throws NullPointerException.
        /// </summary>
        public static object newInstance(Class c, int length) => length < 0 ? throw new NegativeArraySizeException() : Sys.Array.CreateInstance(Class.ToType(c), length);
    }

    /// <summary>Java wrappers (Integer, Boolean...) handed to reflection become the .NET primitives, and primitives it returns become wrappers.</summary>
    static class Boxes
    {
        internal static object box(object v)
        {
            switch (v)
            {
                case int x: return new Integer(x);
                case long x: return new Long(x);
                case short x: return new Short(x);
                case sbyte x: return new Byte(x);
                case float x: return new Float(x);
                case double x: return new Double(x);
                case bool x: return new Boolean(x);
                case char x: return new Character(x);
                default: return v;
            }
        }
        internal static object[] unbox(object[] args, ParameterInfo[] ps)
        {
            if (args == null) return null;
            var r = (object[])args.Clone();
            for (int i = 0; i < r.Length && i < ps.Length; i++) r[i] = unbox(r[i], ps[i].ParameterType);
            return r;
        }
        /// <summary>
        /// Only a wrapper whose primitive exactly matches the target type is unboxed. Java's
        /// reflection also widens, for example an Integer passed for a long parameter. Here such an
        /// Integer reaches .NET reflection unchanged and fails with an ArgumentException, which
        /// callers report as IllegalArgumentException.
        /// </summary>
        internal static object unbox(object v, Sys.Type t)
        {
            switch (v)
            {
                case Integer x when t == typeof(int): return x.intValue();
                case Long x when t == typeof(long): return x.longValue();
                case Short x when t == typeof(short): return x.shortValue();
                case Byte x when t == typeof(sbyte): return x.byteValue();
                case Float x when t == typeof(float): return x.floatValue();
                case Double x when t == typeof(double): return x.doubleValue();
                case Boolean x when t == typeof(bool): return x.booleanValue();
                case Character x when t == typeof(char): return x.charValue();
                default: return v;
            }
        }
    }
}
