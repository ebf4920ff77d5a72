/*
 * Converts values between Java-side types and CLR types at run time, and emits CLR interfaces and
 * proxy classes that mirror Java interfaces and bean classes. The static constructor fills shared
 * Hashtables (Java type to converter MethodInfo for each direction, pass-through types, Java type
 * to CLR type) and opens the one dynamic module that every emitted type goes into. convertToJava
 * and buildFromJava look a Java type up in those tables and invoke the matching overload by
 * reflection, reading the by-ref slot back; otherwise they convert arrays element by element or
 * pass the value through. createConvertersForMethod registers bean types before such calls, and
 * the javaXxxToCs methods emit and cache types on first request.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using System.Globalization;

using System.Reflection;

using System.Reflection.Emit;

using System.Runtime.InteropServices;

using System.Threading;

namespace com.quavanex.catjwsinfra.clrbridge

{

    //------------------ JAVA/DOTNET CONVERTER ------------------

	/**
	* Generic conversion helper for simple case of java <=> .NET interop exposing public class with:<br>
	* -only public methods of kind "setXxx(type)".<br>
	* -only public methods of kind "getXxx()".<br>
	* -no internal mutable state (e.g static or member state that is changed by invokation of public methods).<br>
	* This helper uses reflection API and dynamic code loading, hence has performance penalty.<br>
	*/

    public partial class ClrConverter

    {    	

		// Trace

        private static com.quavanex.catjsystem.CATTrace _trace = com.quavanex.catjsystem.CATTrace.getTrace("CppDispatcher");



		// TAB

        private static string TAB = "    ";

		

		// Method attributes

        private static MethodAttributes _methodAttributes = MethodAttributes.Public|MethodAttributes.Virtual|MethodAttributes.Abstract|MethodAttributes.HideBySig|MethodAttributes.VtableLayoutMask;



		// Interface attributes

        private static TypeAttributes _itfAttributes = TypeAttributes.Interface|TypeAttributes.Public|TypeAttributes.Abstract;



		// Proxy attributes

        private static TypeAttributes _proxyAttributes = TypeAttributes.Public|TypeAttributes.Class|TypeAttributes.Abstract;



		// Update these types when support for new wire type is added

		// Java type => Generic CLR to java type

        private static Hashtable _javaTypeToConvertToMethod;



		// Java type => Generic CLR from java type

        private static Hashtable _javaTypeToBuildFromMethod;



		// Types identicals on both vm (referenced by type name)

        private static Hashtable _crossVmTypes;



		// Java interface => CLR interface

        private static Hashtable _javaInterfaceToCsInterface;



		// Java interface/type => CLR proxy type

        private static Hashtable _javaTypeToCsProxy;



		// Java type => cs type

        private static Hashtable _javaTypeToCsType;



		// Dynamically looked up methods

        private static MethodInfo _convertToJavaType;



		// Dynamically looked up methods

        private static MethodInfo _convertToJavaHolder;



		// Dynamically looked up methods

        private static MethodInfo _buildFromJavaType;



		// Dynamically looked up methods

        private static MethodInfo _buildFromJavaHolder;



		// Dynamically generated assembly

        private static ModuleBuilder _moduleBuilder;



		// Used by reflection to obtain the GregorianCalendar reference type

        public static void GetGregorianCalendarByRefType (ref java.util.GregorianCalendar arg)

        {

        }



		// Used by reflection to obtain the GregorianCalendar array reference type

        public static void GetGregorianCalendarArrayByRefType (ref java.util.GregorianCalendar[] arg)

        {

        }



        /// <summary>
        /// Runs once, before the class is first used, and fills every static table; the conversion
        /// and emission methods below assume these tables exist, and createConverterForType and
        /// javaTypeToCsType keep adding to them afterwards. An exception thrown by any lookup in
        /// here escapes the static constructor, so the first use of the class fails with a
        /// TypeInitializationException and the class stays unusable in that application domain.
        /// </summary>
        static ClrConverter()

        {

            // These plain CLR types become keys and values of the conversion tables; sbyte is used
            // for the Java byte because the Java byte is signed, so its range -128..127 matches
            // sbyte and not byte.
            Type objectType = typeof(object);



            Type booleanType = typeof(bool);

            Type byteType = typeof(sbyte);

            Type shortType = typeof(short);

            Type intType = typeof(int);

            Type longType = typeof(long);

            Type floatType = typeof(float);

            Type doubleType = typeof(double);

            Type stringType = typeof(string);

            Type dateType = typeof(DateTime);

            Type calendarType = typeof(java.util.GregorianCalendar);

            Type replicaType = typeof(com.quavanex.catjsystem.catjsyreplica.IReplica);

            Type ClrReplicaType = typeof(com.quavanex.catjsystem.catjsyreplica.Replica);



            // Single-dimension arrays of the plain types; most of them are registered further down
            // as pass-through types, so for example an int[] argument reaches Java as the same
            // array object.
            Type objectArrayType = typeof(object[]);

            Type booleanArrayType = typeof(bool[]);

            Type byteArrayType = typeof(sbyte[]);

            Type shortArrayType = typeof(short[]);

            Type intArrayType = typeof(int[]);

            Type longArrayType = typeof(long[]);

            Type floatArrayType = typeof(float[]);

            Type doubleArrayType = typeof(double[]);

            Type stringArrayType = typeof(string[]);

            Type dateArrayType = typeof(DateTime[]);

            Type calendarArrayType = typeof(java.util.GregorianCalendar[]);



            // Generic methods

            Type converterType = typeof(ClrConverter);



            // Generic types

            Type objectReferenceType = Type.GetType("System.Object&,mscorlib");

            // The trailing ampersand asks Type.GetType for the by-ref type, which is how a ref
            // parameter looks to reflection; GetMethod below needs these exact types to select the
            // ref overloads, because an int and a ref int parameter do not match each other.
            // Type.GetType normally returns null rather than throwing when a name can't be
            // resolved.
            Type booleanReferenceType = Type.GetType("System.Boolean&,mscorlib");

            Type byteReferenceType = Type.GetType("System.SByte&,mscorlib");

            Type shortReferenceType = Type.GetType("System.Int16&,mscorlib");

            Type intReferenceType = Type.GetType("System.Int32&,mscorlib");

            Type longReferenceType = Type.GetType("System.Int64&,mscorlib");

            Type floatReferenceType = Type.GetType("System.Single&,mscorlib");

            Type doubleReferenceType = Type.GetType("System.Double&,mscorlib");

            Type stringReferenceType = Type.GetType("System.String&,mscorlib");

            Type dateTimeReferenceType = Type.GetType("System.DateTime&,mscorlib");

            // The by-ref calendar type is read off the ref parameter of the empty helper method,
            // so no assembly-qualified name for the Java library types has to be spelled out here;
            // the array form further down uses the same helper trick.
            Type GregorianCalendarReferenceType = converterType.GetMethod("GetGregorianCalendarByRefType").GetParameters()[0].ParameterType;

            // These names are resolved against a separately loaded assembly; if it can't be found
            // the result is null, and GetMethod throws ArgumentNullException when a null appears
            // in its parameter type array, which ends the static constructor.
            Type replicaReferenceType = Type.GetType("com.quavanex.catjsystem.catjsyreplica.IReplica&,CATJSystem");

            Type replicaClrReferenceType = Type.GetType("com.quavanex.catjsystem.catjsyreplica.Replica&,CATJSystem");



            Type objectArrayReferenceType = Type.GetType("System.Object[]&,mscorlib");

            Type booleanArrayReferenceType = Type.GetType("System.Boolean[]&,mscorlib");

            Type byteArrayReferenceType = Type.GetType("System.SByte[]&,mscorlib");

            Type shortArrayReferenceType = Type.GetType("System.Int16[]&,mscorlib");

            Type intArrayReferenceType = Type.GetType("System.Int32[]&,mscorlib");

            Type longArrayReferenceType = Type.GetType("System.Int64[]&,mscorlib");

            Type floatArrayReferenceType = Type.GetType("System.Single[]&,mscorlib");

            Type doubleArrayReferenceType = Type.GetType("System.Double[]&,mscorlib");

            Type stringArrayReferenceType = Type.GetType("System.String[]&,mscorlib");

            Type dateArrayTimeReferenceType = Type.GetType("System.DateTime[]&,mscorlib");

            Type GregorianCalendarArrayReferenceType = converterType.GetMethod("GetGregorianCalendarArrayByRefType").GetParameters()[0].ParameterType;



            // Holder types

            Type booleanHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.BooleanHolder,CATJWSIType");

            // Holder types wrap one value behind getValue and setValue so a Java call can hand a
            // value back to its caller; they are the keys that route a parameter to the typed
            // holder overloads at the end of this class.
            Type byteHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.ByteHolder,CATJWSIType");

            Type shortHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.ShortHolder,CATJWSIType");

            Type intHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.IntHolder,CATJWSIType");

            Type longHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.LongHolder,CATJWSIType");

            Type floatHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.FloatHolder,CATJWSIType");

            Type doubleHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.DoubleHolder,CATJWSIType");

            Type stringHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.StringHolder,CATJWSIType");

            Type dateHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.GregorianCalendarHolder,CATJWSIType");

            Type replicaHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder,CATJWSIType");



            // Array holders follow the same pattern with an array as the held value; isArray and
            // the array branches of convertToJava and buildFromJava recognise them through the
            // return type of getValue.
            Type booleanArrayHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.BooleanArrayHolder,CATJWSIType");

            Type byteArrayHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.ByteArrayHolder,CATJWSIType");

            Type shortArrayHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.ShortArrayHolder,CATJWSIType");

            Type intArrayHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.IntArrayHolder,CATJWSIType");

            Type longArrayHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.LongArrayHolder,CATJWSIType");

            Type floatArrayHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.FloatArrayHolder,CATJWSIType");

            Type doubleArrayHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.DoubleArrayHolder,CATJWSIType");

            Type stringArrayHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.StringArrayHolder,CATJWSIType");

            Type dateArrayHolderType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.GregorianCalendarArrayHolder,CATJWSIType");



            // Holder reference types

            Type booleanHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.BooleanHolder&,CATJWSIType");

            // The by-ref forms match the ref holder parameter that each ConvertToJavaHolder
            // overload declares; with the plain holder type instead, GetMethod would find no
            // overload and return null.
            Type byteHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.ByteHolder&,CATJWSIType");

            Type shortHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.ShortHolder&,CATJWSIType");

            Type intHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.IntHolder&,CATJWSIType");

            Type longHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.LongHolder&,CATJWSIType");

            Type floatHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.FloatHolder&,CATJWSIType");

            Type doubleHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.DoubleHolder&,CATJWSIType");

            Type stringHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.StringHolder&,CATJWSIType");

            Type dateTimeHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.GregorianCalendarHolder&,CATJWSIType");

            Type replicaHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder&,CATJWSIType");



            Type booleanArrayHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.BooleanArrayHolder&,CATJWSIType");

            Type byteArrayHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.ByteArrayHolder&,CATJWSIType");

            Type shortArrayHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.ShortArrayHolder&,CATJWSIType");

            Type intArrayHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.IntArrayHolder&,CATJWSIType");

            Type longArrayHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.LongArrayHolder&,CATJWSIType");

            Type floatArrayHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.FloatArrayHolder&,CATJWSIType");

            Type doubleArrayHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.DoubleArrayHolder&,CATJWSIType");

            Type stringArrayHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.StringArrayHolder&,CATJWSIType");

            Type dateArrayHolderReferenceType = Type.GetType("com.quavanex.catjwsinfra.catjwsitype.GregorianCalendarArrayHolder&,CATJWSIType");



            // ConvertToJavaHolder(bool, BooleanHolder)

            MethodInfo convertToJavaHolderFromBoolean = converterType.GetMethod("ConvertToJavaHolder", new Type[] {booleanType, booleanHolderReferenceType});



            // ConvertToJavaHolder(byte, ByteHolder)

            MethodInfo convertToJavaHolderFromByte = converterType.GetMethod("ConvertToJavaHolder", new Type[] {byteType, byteHolderReferenceType});



            // ConvertToJavaHolder(short, ShortHolder)

            MethodInfo convertToJavaHolderFromShort = converterType.GetMethod("ConvertToJavaHolder", new Type[] {shortType, shortHolderReferenceType});



            // ConvertToJavaHolder(int, IntHolder)

            MethodInfo convertToJavaHolderFromInt = converterType.GetMethod("ConvertToJavaHolder", new Type[] {intType, intHolderReferenceType});



            // ConvertToJavaHolder(long, LongHolder)

            MethodInfo convertToJavaHolderFromLong = converterType.GetMethod("ConvertToJavaHolder", new Type[] {longType, longHolderReferenceType});



            // ConvertToJavaHolder(float, FloatHolder)

            MethodInfo convertToJavaHolderFromFloat = converterType.GetMethod("ConvertToJavaHolder", new Type[] {floatType, floatHolderReferenceType});



            // ConvertToJavaHolder(double, DoubleHolder)

            MethodInfo convertToJavaHolderFromDouble = converterType.GetMethod("ConvertToJavaHolder", new Type[] {doubleType, doubleHolderReferenceType});



            // ConvertToJavaHolder(string, StringHolder)

            MethodInfo convertToJavaHolderFromString = converterType.GetMethod("ConvertToJavaHolder", new Type[] {stringType, stringHolderReferenceType});



            // ConvertToJavaHolder(DateTime, DateTimeHolder);

            MethodInfo convertToJavaHolderFromDateTime = converterType.GetMethod("ConvertToJavaHolder", new Type[] {dateType, dateTimeHolderReferenceType});



            // convertToJavaHolderFromReplica(IReplica, ReplicaHolder)

            MethodInfo convertToJavaHolderFromReplica = converterType.GetMethod("ConvertToJavaHolder", new Type[] {replicaType, replicaHolderReferenceType});



            // convertToJavaHolderFromBooleanArray(bool[], BooleanArrayHolder)

            MethodInfo convertToJavaHolderFromBooleanArray = converterType.GetMethod("ConvertToJavaHolder", new Type[] {booleanArrayType, booleanArrayHolderReferenceType});



            // convertToJavaHolderFromByteArray(sbyte[], ByteArrayHolder)

            MethodInfo convertToJavaHolderFromByteArray = converterType.GetMethod("ConvertToJavaHolder", new Type[] {byteArrayType, byteArrayHolderReferenceType});



            // convertToJavaHolderFromShortArray(sshort[], ShortArrayHolder)

            MethodInfo convertToJavaHolderFromShortArray = converterType.GetMethod("ConvertToJavaHolder", new Type[] {shortArrayType, shortArrayHolderReferenceType});



            // convertToJavaHolderFromIntArray(sint[], IntArrayHolder)

            MethodInfo convertToJavaHolderFromIntArray = converterType.GetMethod("ConvertToJavaHolder", new Type[] {intArrayType, intArrayHolderReferenceType});



            // convertToJavaHolderFromLongArray(slong[], LongArrayHolder)

            MethodInfo convertToJavaHolderFromLongArray = converterType.GetMethod("ConvertToJavaHolder", new Type[] {longArrayType, longArrayHolderReferenceType});



            // convertToJavaHolderFromFloatArray(float[], FloatArrayHolder)

            MethodInfo convertToJavaHolderFromFloatArray = converterType.GetMethod("ConvertToJavaHolder", new Type[] {floatArrayType, floatArrayHolderReferenceType});



            // convertToJavaHolderFromDoubleArray(double[], DoubleArrayHolder)

            MethodInfo convertToJavaHolderFromDoubleArray = converterType.GetMethod("ConvertToJavaHolder", new Type[] {doubleArrayType, doubleArrayHolderReferenceType});



            // convertToJavaHolderFromStringArray(string[], StringArrayHolder)

            MethodInfo convertToJavaHolderFromStringArray = converterType.GetMethod("ConvertToJavaHolder", new Type[] {stringArrayType, stringArrayHolderReferenceType});



            // convertToJavaHolderFromDateTimeArray(DateTime[], DateTimeArrayHolder)

            MethodInfo convertToJavaHolderFromDateTimeArray = converterType.GetMethod("ConvertToJavaHolder", new Type[] {dateArrayType, dateArrayHolderReferenceType});



            // BuildFromJavaHolder(BooleanHolder, bool)

            MethodInfo convertFromJavaHolderToBoolean = converterType.GetMethod("BuildFromJavaHolder", new Type[] {booleanHolderType, booleanReferenceType});



            // convertToJavaHolderFromByte(ByteHolder, sbyte)

            MethodInfo convertFromJavaHolderToByte = converterType.GetMethod("BuildFromJavaHolder", new Type[] {byteHolderType, byteReferenceType});



            // convertToJavaHolderFromShort(ShortHolder, sshort)

            MethodInfo convertFromJavaHolderToShort = converterType.GetMethod("BuildFromJavaHolder", new Type[] {shortHolderType, shortReferenceType});



            // convertToJavaHolderFromInt(IntHolder, sint)

            MethodInfo convertFromJavaHolderToInt = converterType.GetMethod("BuildFromJavaHolder", new Type[] {intHolderType, intReferenceType});



            // convertToJavaHolderFromLong(LongHolder, slong)

            MethodInfo convertFromJavaHolderToLong = converterType.GetMethod("BuildFromJavaHolder", new Type[] {longHolderType, longReferenceType});



            // convertToJavaHolderFromFloat(FloatHolder, float)

            MethodInfo convertFromJavaHolderToFloat = converterType.GetMethod("BuildFromJavaHolder", new Type[] {floatHolderType, floatReferenceType});



            // convertToJavaHolderFromDouble(DoubleHolder, double)

            MethodInfo convertFromJavaHolderToDouble = converterType.GetMethod("BuildFromJavaHolder", new Type[] {doubleHolderType, doubleReferenceType});



            // convertToJavaHolderFromString(StringHolder, string)

            MethodInfo convertFromJavaHolderToString = converterType.GetMethod("BuildFromJavaHolder", new Type[] {stringHolderType, stringReferenceType});



            // convertToJavaHolderFromDateTime(DateTimeHolder, DateTime);

            MethodInfo convertFromJavaHolderToDateTime = converterType.GetMethod("BuildFromJavaHolder", new Type[] {dateHolderType, dateTimeReferenceType});



            // convertToJavaHolderFromReplica(ReplicaHolder, IReplica)

            MethodInfo convertFromJavaHolderToReplica = converterType.GetMethod("BuildFromJavaHolder", new Type[] {replicaHolderType, replicaReferenceType});



            // convertToJavaHolderFromBooleanArray(bool[], BooleanArrayHolder)

            MethodInfo convertFromJavaHolderToBooleanArray = converterType.GetMethod("BuildFromJavaHolder", new Type[] {booleanArrayHolderType, booleanArrayReferenceType});



            // convertToJavaHolderFromByteArray(ByteArrayHolder, sbyte[])

            MethodInfo convertFromJavaHolderToByteArray = converterType.GetMethod("BuildFromJavaHolder", new Type[] {byteArrayHolderType, byteArrayReferenceType});



            // convertToJavaHolderFromShortArray(ShortArrayHolder, sshort[])

            MethodInfo convertFromJavaHolderToShortArray = converterType.GetMethod("BuildFromJavaHolder", new Type[] {shortArrayHolderType, shortArrayReferenceType});



            // convertToJavaHolderFromIntArray(IntArrayHolder, sint[])

            MethodInfo convertFromJavaHolderToIntArray = converterType.GetMethod("BuildFromJavaHolder", new Type[] {intArrayHolderType, intArrayReferenceType});



            // convertToJavaHolderFromLongArray(LongArrayHolder, slong[])

            MethodInfo convertFromJavaHolderToLongArray = converterType.GetMethod("BuildFromJavaHolder", new Type[] {longArrayHolderType, longArrayReferenceType});



            // convertToJavaHolderFromFloatArray(FloatArrayHolder, float[])

            MethodInfo convertFromJavaHolderToFloatArray = converterType.GetMethod("BuildFromJavaHolder", new Type[] {floatArrayHolderType, floatArrayReferenceType});



            // convertToJavaHolderFromDoubleArray(DoubleArrayHolder, double[])

            MethodInfo convertFromJavaHolderToDoubleArray = converterType.GetMethod("BuildFromJavaHolder", new Type[] {doubleArrayHolderType, doubleArrayReferenceType});



            // convertToJavaHolderFromStringArray(StringArrayHolder, string[])

            MethodInfo convertFromJavaHolderToStringArray = converterType.GetMethod("BuildFromJavaHolder", new Type[] {stringArrayHolderType, stringArrayReferenceType});



            // convertToJavaHolderFromDateTimeArray(DateTimeArrayHolder, DateTime[])

            MethodInfo convertFromJavaHolderToDateTimeArray = converterType.GetMethod("BuildFromJavaHolder", new Type[] {dateArrayHolderType, dateArrayTimeReferenceType});





            // These overloads target the plain Java type rather than a holder, so they are named
            // ConvertToJavaType and BuildFromJavaType. GetMethod chooses among same-named
            // overloads purely by these parameter types; a mismatch returns null, Hashtable.Add
            // still accepts that null, and convertToJava then behaves as if no converter had been
            // registered.
            MethodInfo ConvertToJavaType_DateTime = converterType.GetMethod("ConvertToJavaType", new Type[] {dateType, GregorianCalendarReferenceType});

            MethodInfo ConvertToJavaType_Replica = converterType.GetMethod("ConvertToJavaType", new Type[] {replicaType, replicaClrReferenceType});

            MethodInfo ConvertToJavaType_DateTimeArray = converterType.GetMethod("ConvertToJavaType", new Type[] {dateArrayType, GregorianCalendarArrayReferenceType});



            // Reverse direction: the Java value comes first and the by-ref CLR slot second,
            // mirroring the two-element argument array that buildFromJava builds before invoking.
            MethodInfo BuildFromJavaType_DateTime = converterType.GetMethod("BuildFromJavaType", new Type[] {calendarType, dateTimeReferenceType});

            MethodInfo BuildFromJavaType_Replica = converterType.GetMethod("BuildFromJavaType", new Type[] {ClrReplicaType, replicaReferenceType});

            MethodInfo BuildFromJavaType_DateTimeArray = converterType.GetMethod("BuildFromJavaType", new Type[] {calendarArrayType, dateArrayTimeReferenceType});



            // Generic method handlers

            _javaTypeToConvertToMethod = new Hashtable();

            // Maps the Java-side type found on a parameter to its CLR-to-Java converter;
            // convertToJava invokes the entry with (CLR value, Java slot). The same 22 keys go
            // into the build-from table below, and createConverterForType relies on that by
            // checking only this table before adding a type to both.
            _javaTypeToConvertToMethod.Add(calendarType, ConvertToJavaType_DateTime);

            _javaTypeToConvertToMethod.Add(ClrReplicaType, ConvertToJavaType_Replica);

            _javaTypeToConvertToMethod.Add(calendarArrayType, ConvertToJavaType_DateTimeArray);

            _javaTypeToConvertToMethod.Add(booleanHolderType, convertToJavaHolderFromBoolean);

            _javaTypeToConvertToMethod.Add(byteHolderType, convertToJavaHolderFromByte);

            _javaTypeToConvertToMethod.Add(shortHolderType, convertToJavaHolderFromShort);

            _javaTypeToConvertToMethod.Add(intHolderType, convertToJavaHolderFromInt);

            _javaTypeToConvertToMethod.Add(longHolderType, convertToJavaHolderFromLong);

            _javaTypeToConvertToMethod.Add(floatHolderType, convertToJavaHolderFromFloat);

            _javaTypeToConvertToMethod.Add(doubleHolderType, convertToJavaHolderFromDouble);

            _javaTypeToConvertToMethod.Add(stringHolderType, convertToJavaHolderFromString);

            _javaTypeToConvertToMethod.Add(dateHolderType, convertToJavaHolderFromDateTime);

            _javaTypeToConvertToMethod.Add(replicaHolderType, convertToJavaHolderFromReplica);

            _javaTypeToConvertToMethod.Add(booleanArrayHolderType, convertToJavaHolderFromBooleanArray);

            _javaTypeToConvertToMethod.Add(byteArrayHolderType, convertToJavaHolderFromByteArray);

            _javaTypeToConvertToMethod.Add(shortArrayHolderType, convertToJavaHolderFromShortArray);

            _javaTypeToConvertToMethod.Add(intArrayHolderType, convertToJavaHolderFromIntArray);

            _javaTypeToConvertToMethod.Add(longArrayHolderType, convertToJavaHolderFromLongArray);

            _javaTypeToConvertToMethod.Add(floatArrayHolderType, convertToJavaHolderFromFloatArray);

            _javaTypeToConvertToMethod.Add(doubleArrayHolderType, convertToJavaHolderFromDoubleArray);

            _javaTypeToConvertToMethod.Add(stringArrayHolderType, convertToJavaHolderFromStringArray);

            _javaTypeToConvertToMethod.Add(dateArrayHolderType, convertToJavaHolderFromDateTimeArray);



            // Generic method handlers

            _javaTypeToBuildFromMethod = new Hashtable();

            // Reverse table with the same keys one for one, so a type that can be sent to Java can
            // also be read back from it.
            _javaTypeToBuildFromMethod.Add(calendarType, BuildFromJavaType_DateTime);

            _javaTypeToBuildFromMethod.Add(ClrReplicaType, BuildFromJavaType_Replica);

            _javaTypeToBuildFromMethod.Add(calendarArrayType, BuildFromJavaType_DateTimeArray);

            _javaTypeToBuildFromMethod.Add(booleanHolderType, convertFromJavaHolderToBoolean);

            _javaTypeToBuildFromMethod.Add(byteHolderType, convertFromJavaHolderToByte);

            _javaTypeToBuildFromMethod.Add(shortHolderType, convertFromJavaHolderToShort);

            _javaTypeToBuildFromMethod.Add(intHolderType, convertFromJavaHolderToInt);

            _javaTypeToBuildFromMethod.Add(longHolderType, convertFromJavaHolderToLong);

            _javaTypeToBuildFromMethod.Add(floatHolderType, convertFromJavaHolderToFloat);

            _javaTypeToBuildFromMethod.Add(doubleHolderType, convertFromJavaHolderToDouble);

            _javaTypeToBuildFromMethod.Add(stringHolderType, convertFromJavaHolderToString);

            _javaTypeToBuildFromMethod.Add(dateHolderType, convertFromJavaHolderToDateTime);

            _javaTypeToBuildFromMethod.Add(replicaHolderType, convertFromJavaHolderToReplica);

            _javaTypeToBuildFromMethod.Add(booleanArrayHolderType, convertFromJavaHolderToBooleanArray);

            _javaTypeToBuildFromMethod.Add(byteArrayHolderType, convertFromJavaHolderToByteArray);

            _javaTypeToBuildFromMethod.Add(shortArrayHolderType, convertFromJavaHolderToShortArray);

            _javaTypeToBuildFromMethod.Add(intArrayHolderType, convertFromJavaHolderToIntArray);

            _javaTypeToBuildFromMethod.Add(longArrayHolderType, convertFromJavaHolderToLongArray);

            _javaTypeToBuildFromMethod.Add(floatArrayHolderType, convertFromJavaHolderToFloatArray);

            _javaTypeToBuildFromMethod.Add(doubleArrayHolderType, convertFromJavaHolderToDoubleArray);

            _javaTypeToBuildFromMethod.Add(stringArrayHolderType, convertFromJavaHolderToStringArray);

            _javaTypeToBuildFromMethod.Add(dateArrayHolderType, convertFromJavaHolderToDateTimeArray);



            // Pre defined primitive types (also add target cross-vm type for arrays)

            _crossVmTypes = new Hashtable();

            // Types listed here cross unchanged: convertToJava and buildFromJava hand the same
            // reference over, createConverterForType registers nothing for them, and
            // javaTypeToCsType maps them to themselves. Only the keys are consulted in this file,
            // through ContainsKey; the stored values are not read here. GregorianCalendar,
            // DateTime and the replica types are not listed, so they always go through converters.
            _crossVmTypes.Add(booleanType, stringType);

            _crossVmTypes.Add(byteType, byteType);

            _crossVmTypes.Add(shortType, shortType);

            _crossVmTypes.Add(intType, intType);

            _crossVmTypes.Add(longType, longType);

            _crossVmTypes.Add(floatType, floatType);

            _crossVmTypes.Add(doubleType, doubleType);

            _crossVmTypes.Add(stringType, stringType);

            // Arrays of the plain types are keys too, so convertToJava and buildFromJava pass such
            // an array straight through rather than converting it element by element.
            _crossVmTypes.Add(booleanArrayType, booleanArrayType);

            _crossVmTypes.Add(byteArrayType, byteArrayType);

            _crossVmTypes.Add(shortArrayType, shortArrayType);

            _crossVmTypes.Add(intArrayType, intArrayType);

            _crossVmTypes.Add(longArrayType, longArrayType);

            _crossVmTypes.Add(floatArrayType, floatArrayType);

            _crossVmTypes.Add(doubleArrayType, doubleArrayType);

            _crossVmTypes.Add(stringArrayType, stringArrayType);



			// Convert to java

            _convertToJavaType = typeof(GenericClrBean).GetMethod("ConvertToJavaType", new Type[] {objectType, objectReferenceType});

            // The four generic entry points take object and a by-ref object;
            // createConverterForType registers them for bean and holder types found at run time,
            // and convertToJava calls them with the same two-slot argument array as the typed
            // overloads.
            _convertToJavaHolder = typeof(GenericClrBean).GetMethod("ConvertToJavaHolder", new Type[] {objectType, objectReferenceType});



			// Build from java

            _buildFromJavaType = typeof(GenericClrBean).GetMethod("BuildFromJavaType", new Type[] {objectType, objectReferenceType});

            _buildFromJavaHolder = typeof(GenericClrBean).GetMethod("BuildFromJavaHolder", new Type[] {objectType, objectReferenceType});



			// Assembly scope conversion cache

            _javaInterfaceToCsInterface = new Hashtable();

            _javaTypeToCsProxy = new Hashtable();



            // Emitted types live in one run-only dynamic assembly in the current application
            // domain; a Run assembly can be executed but not saved and is not collectible, so
            // every generated interface and proxy stays loaded for the life of the domain.
            AppDomain domain = Thread.GetDomain();



            // Create the assembly that will contains our dynamically defined types

            AssemblyName assemblyName = new AssemblyName();

            assemblyName.Name = "DynamicClrAssembly";

            AssemblyBuilder assemblyBuilder = domain.DefineDynamicAssembly (assemblyName, AssemblyBuilderAccess.Run);



            // Shared by javaInterfaceToCsInterface, javaTypeToCsType and both proxy builders.
            // DefineType throws for a name already defined in this module, which is why each
            // builder consults its cache before defining anything.
            _moduleBuilder = assemblyBuilder.DefineDynamicModule ("DynamicClrModule");



            // Default java->cs types conversion

            _javaTypeToCsType = new Hashtable();

            // javaTypeToCsType returns entries from this table before any emission, so Java
            // GregorianCalendar and Replica appear as DateTime and IReplica in generated interface
            // signatures.
            _javaTypeToCsType.Add(calendarType, dateType); // Caution: DateTime != java.util.Date

            _javaTypeToCsType.Add(ClrReplicaType, replicaType); // Java Replica => com.quavanex.catjsystem.catjsyreplica.IReplica

            _javaTypeToCsType.Add(calendarArrayType, dateArrayType);

            // Holder types map to by-ref CLR types, so a Java method taking an IntHolder is
            // declared in the generated interface with a ref int parameter; the ref is what lets
            // the callee's value travel back to the caller through the holder.
            _javaTypeToCsType.Add(booleanHolderType, booleanReferenceType); // Cs reference type

            _javaTypeToCsType.Add(byteHolderType, byteReferenceType);

            _javaTypeToCsType.Add(shortHolderType, shortReferenceType);

            _javaTypeToCsType.Add(intHolderType, intReferenceType);

            _javaTypeToCsType.Add(longHolderType, longReferenceType);

            _javaTypeToCsType.Add(floatHolderType, floatReferenceType);

            _javaTypeToCsType.Add(doubleHolderType, doubleReferenceType);

            _javaTypeToCsType.Add(stringHolderType, stringReferenceType);

            _javaTypeToCsType.Add(dateHolderType, dateTimeReferenceType); // Cs reference type

            _javaTypeToCsType.Add(replicaHolderType, replicaReferenceType);

            _javaTypeToCsType.Add(booleanArrayHolderType, booleanArrayReferenceType); // Cs reference type

            _javaTypeToCsType.Add(byteArrayHolderType, byteArrayReferenceType);

            _javaTypeToCsType.Add(shortArrayHolderType, shortArrayReferenceType);

            _javaTypeToCsType.Add(intArrayHolderType, intArrayReferenceType);

            _javaTypeToCsType.Add(longArrayHolderType, longArrayReferenceType);

            _javaTypeToCsType.Add(floatArrayHolderType, floatArrayReferenceType);

            _javaTypeToCsType.Add(doubleArrayHolderType, doubleArrayReferenceType);

            _javaTypeToCsType.Add(stringArrayHolderType, stringArrayReferenceType);

            _javaTypeToCsType.Add(dateArrayHolderType, dateArrayTimeReferenceType);

        }



        /// <summary>
        /// Converts one CLR argument into the value a Java parameter of type javaType expects,
        /// writing it into javaParameter. Cases are tried in order: a registered converter for
        /// javaType, then an array whose Java type is not pass-through, then plain copy. For
        /// example csParameter 5 with javaType IntHolder and a null javaParameter gets a new
        /// IntHolder, and the int overload sets its value to 5.
        /// </summary>
        public static void convertToJava (object csParameter, Type csType, ref Object javaParameter, Type javaType)

        {

            // 1 - Handle predefined java types

            MethodInfo convertMethod = (MethodInfo)_javaTypeToConvertToMethod[javaType];

            // Null means javaType was registered neither by the static constructor nor by
            // createConverterForType.
            if (convertMethod != null)

            {

                // If java type is a holder type and instance is null, create a dummy instance

                if(javaParameter == null && typeof(com.quavanex.catjwsinfra.catjwsitype.Holder).IsAssignableFrom(javaType))

                    {

                    // The holder must exist before the call so the converter fills an instance the
                    // caller can see afterwards; this needs a public parameterless constructor,
                    // otherwise GetConstructor returns null and the Invoke call throws
                    // NullReferenceException.
                    javaParameter = javaType.GetConstructor(new Type[]{}).Invoke(new Object[]{});

                    }



                // Invoke conversion delegate

                object[] oParams = new Object[2];

                // Slot 0 carries the input and slot 1 the by-ref output; reflection writes ref
                // results back into the array it was given, which is why slot 1 is read back after
                // Invoke rather than relying on javaParameter itself.
                oParams[0] = csParameter;

                oParams[1] = javaParameter;

                object[]  javaReferenceParams = (object[])oParams;

                // The first Invoke argument is the target instance; reflection ignores it for the
                // static overloads of this class.
                convertMethod.Invoke(convertMethod.DeclaringType, javaReferenceParams);

                javaParameter = javaReferenceParams[1];

            }

            else if (csType.IsArray || (csType.IsByRef && csType.GetElementType().IsArray)) // arrays of supported types

            {

                // Reached for CLR arrays or ref arrays only when javaType has no registered
                // converter. A pass-through Java type such as int[] takes the else branch and the
                // Java side receives the same array object.
                if(! _crossVmTypes.ContainsKey(javaType))

                {

                    object[] oJavaArray;

                    // A Java array type is filled element by element; any other Java type is
                    // handed to the holder helper, which reads the array type it needs from the
                    // holder's getValue.
                    if(javaType.IsArray)

                    {

                        // Both casts to object[] need arrays whose elements are reference types;
                        // an array of a value type does not convert to object[] and the cast
                        // throws InvalidCastException.
                        oJavaArray = (object[])javaParameter;

                        object[] ocsArray = (object[])csParameter;

                        // Passing the current Java array lets ConvertToJavaType reuse it when its
                        // length matches the CLR array; otherwise a new array of javaType replaces
                        // it.
                        ConvertToJavaType(ocsArray, ref oJavaArray, javaType);

                        javaParameter = oJavaArray;

                    }

                    else

                    {

                        object[] ocsArray = (object[])csParameter;

                        // The holder helper creates the holder when needed and stores it through
                        // the ref, so nothing is left to do after it.
                        ConvertToJavaHolder (ocsArray, ref javaParameter, javaType);

                        return;

                    }

                }

                else

                {

                    // Take java array as is

                    javaParameter = csParameter;

                }

            }

            else

            {

                // Values with no converter and no array shape, such as an int or a string for a
                // String parameter, are handed over unchanged.
                javaParameter = csParameter;

            }

        }



        /// <summary>
        /// Mirror of convertToJava for values coming back from Java: same three cases keyed by
        /// javaType, but it uses the build-from table and writes the CLR value into csParameter. It
        /// never creates a holder, because here the holder is the input, not the output.
        /// </summary>
        public static void buildFromJava (object javaParameter, Type javaType, ref Object csParameter, Type csType)

        {

            // 1 - Handle predifined java types

            object[] oParams;

            MethodInfo convertMethod = (MethodInfo)_javaTypeToBuildFromMethod[javaType];

            if (convertMethod != null)

            {

                oParams = new Object[2];

                oParams[0] = javaParameter;

                // The existing CLR value goes into slot 1 so array builders can reuse an array of
                // the right length; after Invoke, slot 1 holds the result.
                oParams[1] = csParameter;

                object[] csReferenceParams = (object[])oParams;

                convertMethod.Invoke(convertMethod.DeclaringType, csReferenceParams);

                csParameter = csReferenceParams[1];

            }

            else if (csType.IsArray || (csType.IsByRef && csType.GetElementType().IsArray)) // arrays of supported types

            {

                // Same split as in convertToJava, except that csType, not javaType, decides the
                // type of any array allocated; a ref array type is unwrapped inside
                // BuildFromJavaType before allocation.
                if(! _crossVmTypes.ContainsKey(javaType))

                {

                    object[] ocsArray;

                    if(javaType.IsArray)

                    {

                        // The current CLR array is passed in so it is reused when its length
                        // equals the Java array's length.
                        ocsArray = (object[])csParameter;

                        object[] oJavaArray = (object[])javaParameter;

                        BuildFromJavaType(oJavaArray, ref ocsArray, csType);

                        csParameter = ocsArray;

                    }

                    else

                    {

                        // Here the Java value is a holder; its array comes out through getValue
                        // and fills the array held in csParameter, or a new array of csType when
                        // that one is missing or of another length.
                        object[] oJavaArrayHolder = (object[])csParameter;

                        BuildFromJavaHolder (javaParameter, ref oJavaArrayHolder, csType);

                        csParameter = oJavaArrayHolder;

                    }

                }

                else

                {

                    // Take java array as is

                    csParameter = javaParameter;

                }

            }

            else

            {

                // Pass-through values, such as strings and plain numbers, keep the very object
                // returned from the Java side.
                csParameter = javaParameter;

            }

        }



		// Generate conversion methods for provided method's parameters

        public static void createConvertersForMethod (MethodInfo method)

		{

			///////////////////////////////////////////////////

			// Update when a new wire type is supported      //

			///////////////////////////////////////////////////
            

			// Analyse parameters

            ParameterInfo[] param = method.GetParameters();

            // Every parameter type and then the return type is registered, so a later
            // convertToJava or buildFromJava on any argument or result of this method finds a
            // converter for bean types. Types already known are skipped inside
            // createConverterForType, so calling this again for the same method adds nothing.
            foreach (ParameterInfo pInfo in param)

                {

                    createConverterForType (pInfo.ParameterType);

                }

            // A void return is filtered out inside createConverterForType, so it needs no check
            // here.
            createConverterForType (method.ReturnType);

		}



		// Generate converters for provided type

		// Update new rules if new wire types are added

        static void createConverterForType(Type type)

		{

            // Create converters pair only on demand

            if(!type.Equals(typeof(void)) && (! _javaTypeToConvertToMethod.ContainsKey(type)) && (! _crossVmTypes.ContainsKey(type)) && !isArray(type))

                {

                // Check if holder

                if(typeof(com.quavanex.catjwsinfra.catjwsitype.Holder).IsAssignableFrom(type))

                    {

                        // Use generic converters

                    _javaTypeToConvertToMethod.Add (type, _convertToJavaHolder);

                    // Holder types get the generic holder pair and their own getters are not
                    // inspected; arrays and holders of arrays never get here, because isArray
                    // excludes them and the array branches of convertToJava and buildFromJava
                    // handle them.
                    _javaTypeToBuildFromMethod.Add (type, _buildFromJavaHolder);

                    }

                else

                    {

                    // Use generic converters

                    _javaTypeToConvertToMethod.Add (type, _convertToJavaType);

                    // Registering before inspecting the getters is what ends the recursion: a bean
                    // whose getter returns its own type, or two beans that refer to each other,
                    // find themselves already in the table on the nested call and stop there.
                    _javaTypeToBuildFromMethod.Add (type, _buildFromJavaType);



                    // Dig into type

                    MethodInfo[] mi = type.GetMethods();

                    foreach (MethodInfo  method in mi)

                        {

                        // Only parameterless, non-void methods whose name starts with get count as
                        // properties. For example getOwner() returning another bean registers that
                        // bean as well, while a getter returning int stops at the pass-through
                        // check.
                        if (method.Name.StartsWith("get") && method.GetParameters().Length == 0 && (!method.ReturnType.Equals(typeof(void))))

                            {

                            createConverterForType (method.ReturnType);

                            }

                        }

                    }

                }

		}



		// Tells if provided type is fundamentally an array, like sequence<byte>

        static bool isArray (Type type)

        {

            // Update if a new wire type is added

            if(typeof(com.quavanex.catjwsinfra.catjwsitype.Holder).IsAssignableFrom(type))

                {

                // Extract java value's type

                type = type.GetMethod("getValue", new Type[]{}).ReturnType;

                }



            // Holder types are judged by the type their getValue returns, so an IntArrayHolder
            // counts as an array and an IntHolder does not. A holder without a parameterless
            // getValue makes GetMethod return null, and reading ReturnType then throws
            // NullReferenceException.
            return type.IsArray;

        }



		// 'Plain old' java type converter



		/**

		* Converts .NET equivalent type of provided object array to plain java types. Plain types are identified as such: boolean/int/String.<br>

		* This methods assumes you already know conversion mapping between java and .NET types, for common builtin types, and ensures that target array of the proper type, and of the same dimension<br>

		* as source array, is built. Then each source element is serialized in target element so that source/target implement a <b>similar</b> pattern: java bean vs. .NET bean.<br>

		* @param[in] iClrBeanArray		.NET serializable array

		* @param[in],[out] oJavaBeanArray	{null | java serializable array} 

		* @param[in] javaType a valid java type like "java.lang.Object".GetClass().

		* @return a serializable java array.

		*/

        public static void ConvertToJavaType (object[] iClrBeanArray, ref object[] oJavaBeanArray, Type javaType)

        {

            // A null source gives a null target rather than an empty array, even when a target
            // array was passed in.
            if(iClrBeanArray == null)

                {

                oJavaBeanArray = null;

                return;

                }



            // An existing target is kept only when its length matches the source. Otherwise the
            // int constructor that reflection exposes on every array type allocates a new one: a
            // 3-element source with a 2-element target gets a fresh 3-element array of javaType,
            // and the old target is dropped.
            if(oJavaBeanArray == null || iClrBeanArray.Length != oJavaBeanArray.Length)

                {

                oJavaBeanArray = (object[])javaType.GetConstructor(new Type[]{typeof(int)}).Invoke(new object[]{iClrBeanArray.Length});

                }



            int i = 0;



            for(int j = iClrBeanArray.Length; i < j; i++)

            {

                // Each existing target element goes in by ref so GenericClrBean.ConvertToJavaType
                // can work on it; whatever comes back is stored in the same index, whether or not
                // it is the same object.
                object oClrBean = iClrBeanArray[i];

                object oJavaBean = oJavaBeanArray[i];

                GenericClrBean.ConvertToJavaType(oClrBean, ref oJavaBean);

                oJavaBeanArray[i] = oJavaBean;

            }

        }



		/**

		* Converts java type array to .NET type array.<br>

		* This methods assumes you already know conversion mapping between java and .NET types, for common builtin types, and ensures that target array of the proper type, and of the same

		* dimension as source array, is built. Then each source element is deserialized in target element so that source/target implement a <b>similar</b> pattern: java bean vs. .NET bean.

		* @param[in] iJavaBeanArray		.NET serializable array

		* @param[in],[out] oClrBeanArray		{null | java serializable array} 

		* @param[in] csType a valid .NET type like System.Object.

		* @return a serializable .NET array.

		*/

        public static void BuildFromJavaType (object[] iJavaBeanArray, ref object[] oClrBeanArray, Type csType)

        {

            // csType may be the by-ref form taken from a method signature; the element type is
            // needed because a by-ref type has no constructor that could allocate the array.
            if(csType.IsByRef)

                csType = csType.GetElementType();



            // A null Java array yields a null CLR array, discarding any array the caller passed
            // in.
            if(iJavaBeanArray == null)

                {

                oClrBeanArray = null;

                return;

                }



            // Same reuse rule as the Java-bound direction: a CLR array of the right length is
            // filled in place, any other one is replaced by a new array of csType with the Java
            // array's length.
            if(oClrBeanArray == null || oClrBeanArray.Length != iJavaBeanArray.Length)

                {

                oClrBeanArray = (object[])csType.GetConstructor(new Type[]{typeof(int)}).Invoke(new object[]{iJavaBeanArray.Length});

                }



            int i = 0;



            for(int j = iJavaBeanArray.Length; i < j; i++)

            {

                object oJavaBean = iJavaBeanArray[i];

                object oClrBean = oClrBeanArray[i];

                // Each element is rebuilt through GenericClrBean.BuildFromJavaType, starting from
                // the element already at that index, and the result is stored back at that index.
                GenericClrBean.BuildFromJavaType(oJavaBean, ref oClrBean);

                oClrBeanArray[i] = oClrBean;

            }



        }



		// Holder type converter



		/**

		* Generic converter method suitable for use as convert method for types used as holders.<br>

		* This converter delegate method is intended for use when you only know target holder class type. Target class must provide paramless constructor and 'setXxx(type)' method.<br>

		* @param[in] iClrBeanArray a .NET serializable data type.

		* @param[out] oJavaBeanArrayHolder an initialized holder of same type as source.

		* @param[in] javaType a structural type with setXxx(type) method. Target 'type' is inferred from returned type for setXxx information. Also this method expects (paramless) constructor for this class.

		*/

        public static void ConvertToJavaHolder (object[] iClrBeanArray, ref object oJavaBeanArrayHolder, Type javaType)

        {

            // Find setValue method to get target array type

            Type javaElementType = javaType.GetMethod("getValue", new Type[]{}).ReturnType;

            // The holder's getValue return type names the Java array type to build, and setValue
            // is looked up with exactly that parameter type. For a holder whose getValue returns
            // Foo[], a Foo[] is built and passed to setValue(Foo[]); a holder without a matching
            // setValue leaves setValue null and the final Invoke throws.
            MethodInfo setValue = javaType.GetMethod("setValue", new Type[]{javaElementType});



            // Create holder instance if necessary

            if(oJavaBeanArrayHolder == null)

                {

                // Needs a public parameterless constructor on javaType. The working array starts
                // as null, so ConvertToJavaType always allocates a new Java array instead of
                // reusing the one already in the holder; a null source array leaves it null and
                // the holder then receives null through setValue.
                oJavaBeanArrayHolder = javaType.GetConstructor(new Type[]{}).Invoke(new Object[]{});

                }



            // Create array if necessary

            object[] oJavaArray = null;



            // Populate array

            if(iClrBeanArray != null)

                ConvertToJavaType(iClrBeanArray, ref oJavaArray, javaElementType);



            // Set array so that holder value is ready

            setValue.Invoke(oJavaBeanArrayHolder, new object[] {oJavaArray});

        }



		/**

		* Generic converter method suitable for use as convert method for types used as holders on the java side.<br>

		* This converter delegate method is intended for use when you only know source holder class type.<br>

		* @param[in] oJavaBeanArrayHolder an initialized holder of same type as source.

		* @param[out] iClrBeanArray a .NET serializable data type.

		* @param[in] csType a structural type with setXxx(type) method. Target 'type' is inferred from returned type for setXxx information. Also this method expects (paramless) constructor for this class.

		*/

        public static void BuildFromJavaHolder (object iJavaBeanArrayHolder, ref object[] oClrBeanArray, Type csType)

        {

            // A null holder yields a null CLR array. Otherwise getValue is looked up on the
            // runtime type of the holder, not on csType, because csType describes the CLR side of
            // the conversion.
            if(iJavaBeanArrayHolder == null)

                {

                oClrBeanArray = null;

                }

            // Find getValue method to get source array type

            else

                {

                // The held value must be an array whose elements are reference types for the cast
                // to object[] to succeed; BuildFromJavaType then reuses or replaces oClrBeanArray
                // by the usual length rule.
                MethodInfo getValue = iJavaBeanArrayHolder.GetType().GetMethod("getValue", new Type[]{});



                // Get array

                object[] javaArray = (object[])getValue.Invoke(iJavaBeanArrayHolder, new object[]{});



                // Populate array

                BuildFromJavaType(javaArray, ref oClrBeanArray, csType);

                }

        }



        /// <summary>
        /// Finds the GUID that identifies a component's COM-visible interface. It scans the
        /// interfaces of genericType, skips the common interface that every proxy from
        /// javaInterfaceToCsProxy also implements, and returns the first GuidAttribute found on the
        /// first remaining interface carrying one. A null type or no tagged interface gives null;
        /// with several tagged interfaces the result depends on the order in which GetInterfaces
        /// reports them.
        /// </summary>
        public static GuidAttribute GetGuidAttribute (Type genericType)

        {

            GuidAttribute componentConversionGuid = null;



            if(genericType != null)

            {

                Type[] list = genericType.GetInterfaces();

                foreach (Type t in list)

                {

                    // Attributes inherited from base interfaces are not considered, because the
                    // second argument of GetCustomAttributes is false.
                    if(t.Equals(typeof(ICATJWSComInterface)) == false)

                        {

                        GuidAttribute[] cmeList = (GuidAttribute[])t.GetCustomAttributes(typeof(GuidAttribute), false);

                        if(cmeList.Length > 0)

                            {

                            // Only the first GuidAttribute on that interface is used; the loop
                            // then stops at the first hit.
                            componentConversionGuid = cmeList[0];

                            break;

                            }

                        }

                }

            }



            return componentConversionGuid;

        }



		/**

		* Creates and registers a dynamically generated CLR interface for provided java counterpart.<br>

		* This java interface type must implement comUsable interface so that it has a guid in its assembly qualified name.<br>

		* Registering: java interface => CLR interface.

		* @param[in] javaInterface a valid java interface to create CLR interface by reflection.

		* @return a CLR interface Type or null if javaInterface does not implement comUsable.

		*/

        public static Type javaInterfaceToCsProxy (Type javaInterface)

        {

            // Returns the cached proxy class for javaInterface, or emits one: an abstract class
            // derived from MarshalByRefObject, named after the Java interface with a ClrProxy
            // suffix, implementing the generated CLR interface and the common COM interface. A
            // null result means the Java interface has no GuidAttribute, and in that case nothing
            // is cached, so the check repeats on the next call.
            Type CsType = (Type)_javaTypeToCsProxy[javaInterface];



            if(CsType == null)

                {

                // Create proxy type

                if(javaInterfaceToCsInterface (javaInterface) == null)
                    return null;

                // The class name has to be unique within the shared module; the cache lookup above
                // keeps each Java interface from being defined twice.
                string className = javaInterface.FullName + "ClrProxy";

                // Calls reach GenericClrProxy through the transparent proxy made in
                // ConvertToClrProxy, which needs a MarshalByRefObject base.
                TypeBuilder typeBuilder = _moduleBuilder.DefineType (className, _proxyAttributes, typeof(MarshalByRefObject));



                // Create (if necessary) matching CLR interface type and implementt it

                Type CsInterface = javaInterfaceToCsInterface (javaInterface);

                // The null check above already emitted and cached this interface, so this second
                // call is answered from the cache instead of emitting it again.
                typeBuilder.AddInterfaceImplementation (CsInterface);

                typeBuilder.AddInterfaceImplementation (typeof(ICATJWSComInterface));

                // Mono calls a transparent proxy through the class's own method slots, so every
                // interface method gets a body (never run: the proxy answers the call).
                foreach (Type itf in new Type[] { CsInterface, typeof(ICATJWSComInterface) })
                    foreach (MethodInfo m in itf.GetMethods())
                    {
                        // Each body repeats the interface method's name, return type and parameter
                        // types, and DefineMethodOverride ties it explicitly to that interface
                        // method instead of relying on name matching; Final with NewSlot makes it
                        // a sealed implementation in its own slot.
                        MethodBuilder body = typeBuilder.DefineMethod (m.Name, MethodAttributes.Public|MethodAttributes.Virtual|MethodAttributes.Final|MethodAttributes.HideBySig|MethodAttributes.NewSlot, m.ReturnType, Array.ConvertAll (m.GetParameters(), p => p.ParameterType));
                        ILGenerator il = body.GetILGenerator();
                        il.Emit (OpCodes.Newobj, typeof(NotSupportedException).GetConstructor (Type.EmptyTypes));
                        il.Emit (OpCodes.Throw);
                        typeBuilder.DefineMethodOverride (body, m);
                    }

                // Cache value

                CsType = typeBuilder.CreateType();

                // The entry is added only after CreateType returns, so the cache only ever holds
                // completed types.
                _javaTypeToCsProxy.Add(javaInterface, CsType);

                // Tracing is checked first so the message string is only built when the trace is
                // on.
                if(_trace.isActivated())

                    {

                    _trace.println("Creating CLR proxy interface: " + CsType + " <=> " + javaInterface);

                    }

                }



            return CsType;

        }



		/**

		* Creates and registers a dynamically generated CLR type for provided java counterpart.<br>

		* This java interface type must implement comUsable interface so that it has a guid in its assembly qualified name.<br>

		* Registering: java interface => CLR interface.

		* @param[in] javaInterface a valid java interface to create CLR interface by reflection.

		* @return a CLR interface Type or null if javaInterface does not implement comUsable.

		*/

        public static Type javaTypeToCsProxy (Type javaType)

        {

            // Works like javaInterfaceToCsProxy but for a Java type mapped through
            // javaTypeToCsType, without the GUID check, without the common COM interface and
            // without emitted method bodies. It shares the same _javaTypeToCsProxy cache, so one
            // Java type gets one proxy class whichever of the two methods built it first.
            Type CsType = (Type)_javaTypeToCsProxy[javaType];



            if(CsType == null)

                {

                // Create proxy type

                string className = javaType.FullName + "ClrProxy";

                // The ClrProxy suffix is the same as in javaInterfaceToCsProxy, which is another
                // reason the shared cache must be checked first: a second definition under the
                // same name would be rejected by the module.
                TypeBuilder typeBuilder = _moduleBuilder.DefineType (className, _proxyAttributes, typeof(MarshalByRefObject));



                // Create matching CLR interface type and implementt it

                Type CsInterface = javaTypeToCsType (javaType);



                // Implements whatever javaTypeToCsType returns: the emitted interface for a bean
                // type, or a type taken from the mapping table.
                typeBuilder.AddInterfaceImplementation (CsInterface);



                // Cache value

                CsType = typeBuilder.CreateType();

                _javaTypeToCsProxy.Add(javaType, CsType);

                if(_trace.isActivated())

                    {

                    _trace.println("Created CLR proxy type: " + CsType + " <=> " + javaType);

                    }



                }



            return CsType;

        }



		/**

		* Creates and registers a dynamically generated CLR interface for provided java counterpart.<br>

		* This java interface type must implement comUsable interface so that it has a guid in its assembly qualified name.<br>

		* Registering: java interface => CLR interface.

		* @param[in] javaInterface a valid java interface to create CLR interface by reflection.

		* @return a CLR interface Type or null if javaInterface does not implement comUsable.

		*/

        public static Type javaInterfaceToCsInterface (Type javaInterface)

        {

            // Emits a CLR interface that mirrors the Java interface's methods with their types
            // translated by javaTypeToCsType, copies its GUID, marks it as IUnknown-based for COM,
            // and caches it. A Java interface without a GuidAttribute yields null and nothing is
            // cached.
            Type CsType = (Type)_javaInterfaceToCsInterface[javaInterface];



            if(CsType == null)

                {

                // Create CLR interface matching java interface

                if(javaInterface.GetCustomAttributes (typeof(GuidAttribute), false).Length == 0)
                    return null;

                string className = javaInterface.FullName + "Clr";

                TypeBuilder typeBuilder = _moduleBuilder.DefineType (className, _itfAttributes);



                MethodInfo[] methodArray = javaInterface.GetMethods();

                // Methods are walked from last to first; each Java parameter and return type
                // becomes its CLR counterpart, so a Java holder parameter becomes a by-ref CLR
                // type and a bean parameter becomes that bean's emitted interface.
                for(int k = methodArray.Length - 1; k >= 0; --k)

                    {

                    MethodInfo method = methodArray[k];

                    ParameterInfo[] paramArray = method.GetParameters();

                    Type[] cppParamArray = new Type[paramArray.Length];



                    for(int p = 0; p < paramArray.Length; p++)

                        {

                        // This call may emit further interfaces in the same module for bean types
                        // met in the signature, before this interface itself is finished.
                        cppParamArray[p] = javaTypeToCsType(paramArray[p].ParameterType);

                        }



                    Type cppReturnType = javaTypeToCsType (method.ReturnType);

                    // Methods get the shared abstract virtual attributes; an interface method has
                    // no body, so nothing else is emitted for it.
                    MethodBuilder methodBuilder = typeBuilder.DefineMethod(method.Name, _methodAttributes, cppReturnType, cppParamArray);



                    for(int p = 0; p < paramArray.Length; p++)

                        {

                        // Holder parameters are marked In and Out so interop marshalling copies
                        // the value back to the caller, while every other parameter is In only.
                        // For example a Java method taking (String, IntHolder) gets a first
                        // parameter marked In and a second marked In and Out.
                        ParameterAttributes fAttributes = typeof(com.quavanex.catjwsinfra.catjwsitype.Holder).IsAssignableFrom(paramArray[p].ParameterType) ? ParameterAttributes.In | ParameterAttributes.Out : ParameterAttributes.In;

                        // Parameter positions start at 1 because position 0 denotes the return
                        // value in DefineParameter.
                        ParameterBuilder parameterBuilder = methodBuilder.DefineParameter(p + 1, fAttributes, paramArray[p].Name);

                        }

                    }



                // Add Guid attribute to copy from java interface Guid info

                GuidAttribute[] guidAttributes = (GuidAttribute[])javaInterface.GetCustomAttributes (typeof(GuidAttribute), false);

                // guidAttributes has at least one entry here, because the method returned early
                // when the Java interface had none; the copied GUID is what makes the CLR
                // interface identifiable under the same identity as the Java one.
                CustomAttributeBuilder guidCustomAttribute = new CustomAttributeBuilder (typeof(GuidAttribute).GetConstructor (new Type[]{typeof(string)}), new object[]{guidAttributes[0].Value});

                typeBuilder.SetCustomAttribute(guidCustomAttribute);

                // InterfaceIsIUnknown declares the interface as derived from IUnknown, so COM
                // clients see a custom interface without IDispatch.
                CustomAttributeBuilder interfaceCustomAttribute = new CustomAttributeBuilder (typeof(InterfaceTypeAttribute).GetConstructor (new Type[]{typeof(ComInterfaceType)}), new object[]{ComInterfaceType.InterfaceIsIUnknown});

                typeBuilder.SetCustomAttribute(interfaceCustomAttribute);

            
                // CreateType finishes the interface; only after this can GetMethods list its
                // members for the trace below.
                CsType = typeBuilder.CreateType();



                if(_trace.isActivated())

                    {

                    // The trace lists the emitted methods in reverse order, matching the order in
                    // which they were defined above.
                    _trace.println("Defined CLR interface: " + className + " (" + guidAttributes[0].Value + ") <=> " + javaInterface + " {");

                    methodArray = CsType.GetMethods();

                    for(int k = methodArray.Length - 1; k >= 0; --k)

                        {

                        _trace.println(TAB + methodArray[k]);

                        }

                    _trace.println("}");

                    }



                // Store conversion

                _javaInterfaceToCsInterface.Add(javaInterface, CsType);

                }



            return CsType;

        }



		/**

		* Creates and registers a dynamically generated CLR interface for provided java counterpart.<br>

		* This java type may be a structural type, providing publc setXxx(type) and getXxx() methods.

		* The generated CLR interface gets the same name, guid as target java interface, and methods that can also be found on target java interface are copied on CLR interface using a basic conversion table.<br>

		* Registering: java interface => CLR interface.

		* @param[in] javaInterface a valid java interface to create CLR interface by reflection.

		* @return a CLR interface Type or null if javaInterface does not implement comUsable.

		*/

        public static Type javaTypeToCsType (Type javaType)

        {

            // Returns the CLR type that stands for a Java type in generated signatures. Preset
            // mappings and earlier results come from _javaTypeToCsType; pass-through types and
            // void map to themselves; any other holder becomes a by-ref emitted type; a bean array
            // becomes an array of the element's emitted interface; any other type becomes an
            // emitted interface with one abstract method per matching getter or setter.
            Type csType = (Type)_javaTypeToCsType[javaType];



            if(csType == null && !_crossVmTypes.ContainsKey(javaType) && !javaType.Equals(typeof(void)))

                {

                // Build CLR reference type from java holder type

                if(typeof(com.quavanex.catjwsinfra.catjwsitype.Holder).IsAssignableFrom(javaType))

                    {

                    // Get target java data type

                    Type targetType = javaType.GetMethod("getValue", new Type[]{}).ReturnType;



                    // Find reference name at CLR

                    string clrReferenceName = null;

                    if(targetType.IsArray)

                        {

                        Type target = targetType.GetElementType();

                        clrReferenceName = target.Namespace + ".I" + target.Name + "Clr[]&"; // Arrays of ref types

                        }

                    else

                        {

                        clrReferenceName = targetType.Namespace + ".I" + targetType.Name + "Clr&";

                        }



                    // Emitting the held type first makes the name resolvable;
                    // ModuleBuilder.GetType then parses the array and by-ref suffixes in the name.
                    // If the held type doesn't resolve to an emitted I…Clr interface, GetType
                    // returns null and null is stored for the holder.
                    javaTypeToCsType (targetType);

                    csType = _moduleBuilder.GetType(clrReferenceName);



                    // Guarded because the recursive call may already have registered javaType, and
                    // Hashtable.Add throws on a duplicate key.
                    if(! _javaTypeToCsType.ContainsKey(javaType))

                        {

                        _javaTypeToCsType.Add(javaType, csType);

                        _trace.println("Defined CLR type: " + csType + " <=> " + javaType);

                        }

                    }

                else

                    {

                    // Structural arrays are converted to interface[]

                    if(javaType.IsArray)

                        {

                        Type target = javaType.GetElementType();

                        // Arrays of beans map to arrays of the element's emitted interface, so
                        // com.x.Foo[] becomes com.x.IFooClr[]; the element is emitted first so the
                        // array name can be resolved in the module.
                        string clrArrayName = target.Namespace + ".I" + target.Name + "Clr[]"; // Arrays of value types



                        javaTypeToCsType (target);

                        csType = _moduleBuilder.GetType(clrArrayName);



                        if(! _javaTypeToCsType.ContainsKey(javaType))

                            {

                            _javaTypeToCsType.Add(javaType, csType);

                            _trace.println("Defined CLR type: " + csType + " <=> " + javaType);

                            }

                        }

                    // Structural type to interface

                    else

                        {

                        // Create CLR interface matching java interface

                        string className = javaType.Namespace + ".I" + javaType.Name + "Clr";

                        // Defined under the I…Clr name so that the holder and array branches above
                        // can later find it by that name.
                        TypeBuilder typeBuilder = _moduleBuilder.DefineType (className, _itfAttributes);

                        // Before CreateType the module returns the type still under construction,
                        // so the in-progress type can be used in signatures of its own members and
                        // of beans that refer back to it.
                        csType = _moduleBuilder.GetType(className);



                        // Set as soon as possible so that recursive child types are taken into consideration

                        _javaTypeToCsType.Add(javaType, csType);



                        // Create necessary stuff for equals

                        MethodBuilder methodBuilder = typeBuilder.DefineMethod("equals", _methodAttributes, typeof(bool), new Type[]{csType});

                        // Each emitted bean interface also gets an equals method whose one In
                        // parameter has the interface's own type.
                        ParameterBuilder parameterBuilder = methodBuilder.DefineParameter(1, ParameterAttributes.In, "iBean");



                        // Only support setXxx(data_type) and getXxx() type structs

                        MethodInfo[] methodArray = javaType.GetMethods();

                        for(int k = methodArray.Length - 1; k >= 0; --k)

                            {

                            MethodInfo method = methodArray[k];

                            // Only parameterless non-void get… methods and one-argument void set…
                            // methods are copied, for example getAge() returning int and
                            // setAge(int); methods are walked from last to first, as in
                            // javaInterfaceToCsInterface.
                            if(method.Name.StartsWith("get") && method.GetParameters().Length == 0 && (!method.ReturnType.Equals(typeof(void))) 

                                    ||

                                method.Name.StartsWith("set") && method.GetParameters().Length == 1 && method.ReturnType.Equals(typeof(void)))

                                {

                                ParameterInfo[] paramArray = method.GetParameters();

                                Type[] cppParamArray = new Type[paramArray.Length];



                                for(int p = 0; p < paramArray.Length; p++)

                                    {

                                    // Bean types in accessor signatures are emitted recursively; a
                                    // bean whose emission is still in progress resolves to the
                                    // type registered above instead of being defined a second
                                    // time.
                                    cppParamArray[p] = javaTypeToCsType(paramArray[p].ParameterType);

                                    }



                                Type cppReturnType = javaTypeToCsType (method.ReturnType);

                                methodBuilder = typeBuilder.DefineMethod(method.Name, _methodAttributes, cppReturnType, cppParamArray);



                                // Add parameters

                                for(int p = 0; p < paramArray.Length; p++)

                                    {

                                    // Unlike the interface methods in javaInterfaceToCsInterface,
                                    // accessor parameters are all marked In, even when their type
                                    // is a holder.
                                    parameterBuilder = methodBuilder.DefineParameter(p + 1, ParameterAttributes.In, paramArray[p].Name);

                                    }

                                }

                            }



                        // Add Guid attribute to CLR interface to match java interface Guid info

                        GuidAttribute[] guidAttributes = (GuidAttribute[])javaType.GetCustomAttributes (typeof(GuidAttribute), false);

                        // This branch requires the Java bean type to carry a GuidAttribute; with
                        // none, reading element 0 throws IndexOutOfRangeException before the
                        // interface is created, leaving the in-progress entry in the table.
                        CustomAttributeBuilder customAttribute = new CustomAttributeBuilder (typeof(GuidAttribute).GetConstructor (new Type[]{typeof(string)}), new object[]{guidAttributes[0].Value});

                        typeBuilder.SetCustomAttribute(customAttribute);

                        CustomAttributeBuilder interfaceCustomAttribute = new CustomAttributeBuilder (typeof(InterfaceTypeAttribute).GetConstructor (new Type[]{typeof(ComInterfaceType)}), new object[]{ComInterfaceType.InterfaceIsIUnknown});

                        typeBuilder.SetCustomAttribute(interfaceCustomAttribute);

                    

                        // CreateType completes the interface, which until now was registered only
                        // in its unfinished form.
                        csType = typeBuilder.CreateType();

                        // Replace all so that clr type appears in java=>clr mapping

                        if(_javaTypeToCsType.ContainsKey(javaType))

                            _javaTypeToCsType.Remove(javaType);

                        // Remove followed by Add swaps the finished type in, because Hashtable.Add
                        // rejects an existing key.
                        _javaTypeToCsType.Add(javaType, csType);

                        if(_trace.isActivated())

                            {

                            _trace.println("Defined CLR type: " + csType + " (" + guidAttributes[0].Value + ") <=> " + javaType + " {");

                            MethodInfo[] lMethodArray = csType.GetMethods();

                            for(int k = lMethodArray.Length - 1; k >= 0; --k)

                                {

                                _trace.println(TAB + lMethodArray[k]);

                                }

                            _trace.println("}");

                            }

                        }

                    }

                }

            else if(csType == null)

                {

                // Pass-through types and void come back unchanged, so a Java int stays int and a
                // void return stays void in the emitted signature.
                csType = javaType;

                }



            return csType;



        }



		/**

		 * Converts the provided holdee java object instance into a clr object proxy.

		 * @param[in] iJavaProxy The holdee java object on which methods will be called.

		 * @return a CLR proxy. You may access direct methods (i.e defined on provided java object's interface) as well as binding-specific methods.

		 */

        public static ICATJWSComInterface ConvertToClrProxy (object iJavaProxy)

        {

            // Create CLR PO (proxy)

            ICATJWSComInterface remoteBean = null;



            // A null Java object yields a null proxy. For a Java object whose runtime type is a
            // class, only its first reported interface is mirrored, so members declared only on
            // other interfaces are not reachable through the proxy.
            if(iJavaProxy != null)

                {

                // Find required CLR interface type (cross-referenced by a dynamically generated assembly containing CLR interfaces + types)

                // If parameter has multiple interfaces, assume the first one is the target interface

                Type ifJavaType = iJavaProxy.GetType();

                if(ifJavaType.IsInterface == false)

                    {

                    Type[] itfArray = ifJavaType.GetInterfaces();

                    if (itfArray != null && itfArray.Length > 0)

                        {

                        // The order of GetInterfaces decides which interface is chosen when a
                        // class implements several.
                        ifJavaType = itfArray[0];

                        }

                    }



                // Null here means the chosen interface has no GuidAttribute, in which case this
                // method returns null too.
                Type cppInterface = javaInterfaceToCsProxy (ifJavaType);



                if(cppInterface != null)

                    {

					// Assume external simple-converter class that follows conversion rules defined in this package

                    GenericClrProxy comBean = new GenericClrProxy (cppInterface, ifJavaType, iJavaProxy);

                    // Callers receive the transparent proxy, cast to the common COM interface that
                    // every proxy class built by javaInterfaceToCsProxy implements.
                    remoteBean = (ICATJWSComInterface)comBean.GetTransparentProxy();

                    }

                }



            return remoteBean;

        }



        #region "Java type => .NET type"



        // Boolean



        public static void ConvertToJavaHolder (bool iBoolean, ref com.quavanex.catjwsinfra.catjwsitype.BooleanHolder oBoolean)

        {

            // The holder is created only when the caller passed none; an existing holder keeps its
            // identity and only its value is overwritten. Every typed ConvertToJavaHolder overload
            // below follows this creation rule.
            if(oBoolean == null)

                oBoolean = new com.quavanex.catjwsinfra.catjwsitype.BooleanHolder();



            oBoolean.setValue(iBoolean);

        }



        /// <summary>
        /// Expects a non-null holder; a null one throws NullReferenceException when getValue is
        /// called.
        /// </summary>
        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.BooleanHolder iBoolean, ref bool oBoolean)

        {

            oBoolean = iBoolean.getValue();

        }



        // Byte



        public static void ConvertToJavaHolder (sbyte iByte, ref com.quavanex.catjwsinfra.catjwsitype.ByteHolder oByte)

        {

            // Same creation rule as the boolean overload; the sbyte value keeps the Java byte's
            // signed range.
            if(oByte == null)

                oByte = new com.quavanex.catjwsinfra.catjwsitype.ByteHolder();



            oByte.setValue(iByte);

        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.ByteHolder iByte, ref sbyte oByte)

        {

            oByte = iByte.getValue ();

        }



        // Short



        public static void ConvertToJavaHolder (short iShort, ref com.quavanex.catjwsinfra.catjwsitype.ShortHolder oShort)

        {

            if(oShort == null)

                oShort = new com.quavanex.catjwsinfra.catjwsitype.ShortHolder();



            oShort.setValue(iShort);

        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.ShortHolder iShort, ref short oShort)

        {

            // The holder's value comes back through getValue and is written into the caller's ref
            // short.
            oShort = (short)iShort.getValue ();

        }



        // Int



        public static void ConvertToJavaHolder (int iInt, ref com.quavanex.catjwsinfra.catjwsitype.IntHolder oInt)

        {

            if(oInt == null)

                oInt = new com.quavanex.catjwsinfra.catjwsitype.IntHolder();



            oInt.setValue(iInt);

        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.IntHolder iInt, ref int oInt)

        {

            oInt = (int)iInt.getValue ();

        }



        // Long



        public static void ConvertToJavaHolder (System.Int64 iLong, ref com.quavanex.catjwsinfra.catjwsitype.LongHolder oLong)

        {

            if(oLong == null)

                oLong = new com.quavanex.catjwsinfra.catjwsitype.LongHolder();



            oLong.setValue(iLong);

        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.LongHolder iLong, ref System.Int64 oLong)

        {

            // The value is taken through the cast to a 64-bit integer and stored in the caller's
            // ref slot.
            oLong = (System.Int64)iLong.getValue ();

        }



        // Float



        public static void ConvertToJavaHolder (float iFloat, ref com.quavanex.catjwsinfra.catjwsitype.FloatHolder oFloat)

        {

            if(oFloat == null)

                oFloat = new com.quavanex.catjwsinfra.catjwsitype.FloatHolder();



            oFloat.setValue(iFloat);

        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.FloatHolder iFloat, ref float oFloat)

        {

            oFloat = (float)iFloat.getValue ();

        }



        // Double



        public static void ConvertToJavaHolder (double iDouble, ref com.quavanex.catjwsinfra.catjwsitype.DoubleHolder oDouble)

        {

            if(oDouble == null)

                oDouble = new com.quavanex.catjwsinfra.catjwsitype.DoubleHolder();



            oDouble.setValue(iDouble);

        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.DoubleHolder iDouble, ref double oDouble)

        {

            oDouble = (double)iDouble.getValue ();

        }



        // String



        public static void ConvertToJavaHolder (string iString, ref com.quavanex.catjwsinfra.catjwsitype.StringHolder oString)

        {

            // A null string is passed to setValue as is; the holder is still created when missing.
            if(oString == null)

                oString = new com.quavanex.catjwsinfra.catjwsitype.StringHolder();



            oString.setValue(iString);

        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.StringHolder iString, ref string oString)

        {

            // Expects a non-null holder, like the other scalar read-back overloads.
            oString = (string)iString.getValue ();

        }



        // DateTime to java.util.GregorianCalendar



        public static void ConvertToJavaType(DateTime iDate, ref java.util.GregorianCalendar oDate)

        {

            DateTimeFormatInfo dfi = new CultureInfo("en-US", false).DateTimeFormat;

            // 2004-01-12T01:01:01

            string date = iDate.ToString("s");

            // The sortable "s" format has no offset and no fraction, so appending Z and parsing in
            // GMT reads the DateTime's wall-clock fields as UTC whatever its Kind: a local
            // 14:30:05.250 becomes 14:30:05 GMT, and the 250 milliseconds are lost.
            date = date + "Z";

            java.util.TimeZone gmtTimezone = java.util.TimeZone.getTimeZone ("GMT");

            // The quoted T and Z are literals in the Java pattern, so it matches exactly the
            // string built above; parse throws if the two ever disagree.
            string dateFormat = "yyyy-MM-dd'T'HH:mm:ss'Z'";

            java.text.SimpleDateFormat formatter = new java.text.SimpleDateFormat (dateFormat);

            formatter.setTimeZone (gmtTimezone);

            java.util.Date procPU = formatter.parse(date);
   



            // A calendar passed in is reused and changed, so the caller's object sees the new
            // time; both branches set GMT before setTime so the calendar's fields are read in GMT.
            if(oDate != null)

                {

                oDate.setTimeZone(gmtTimezone);

                oDate.setTime (procPU);

                }

            else

                {

                oDate = new java.util.GregorianCalendar();



                oDate.setTimeZone(gmtTimezone);

                oDate.setTime (procPU);

                }

        }



        public static void ConvertToJavaHolder (DateTime iDate, ref com.quavanex.catjwsinfra.catjwsitype.GregorianCalendarHolder oDate)

        {

            // The holder is created when missing, but the calendar inside is always new: a
            // calendar already held is replaced, not reused.
            if(oDate == null)

                oDate = new com.quavanex.catjwsinfra.catjwsitype.GregorianCalendarHolder();



            java.util.GregorianCalendar oCalendar = null;

            ConvertToJavaType (iDate, ref oCalendar);

            oDate.setValue (oCalendar);

        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.GregorianCalendarHolder iDate, ref DateTime oDate)

        {

            // A null holder leaves oDate unchanged, so the caller keeps whatever DateTime it
            // passed in; otherwise the held calendar goes through the calendar-to-DateTime
            // overload.
            if(iDate != null)

                {

                java.util.GregorianCalendar iRDate = (java.util.GregorianCalendar)iDate.getValue ();

                BuildFromJavaType(iRDate, ref oDate);

                }

        }



        // Replicas



        public static void ConvertToJavaType (com.quavanex.catjsystem.catjsyreplica.IReplica iReplica, ref com.quavanex.catjsystem.catjsyreplica.Replica oReplica)

        {

            // The cast requires the IReplica to be a Replica instance; any other implementation
            // throws InvalidCastException, while null passes through as null.
            oReplica = (com.quavanex.catjsystem.catjsyreplica.Replica)iReplica;

        }



        public static void ConvertToJavaHolder (com.quavanex.catjsystem.catjsyreplica.IReplica iReplica, ref com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder oReplica)

        {

            // Same cast rule as ConvertToJavaType above: only a Replica instance, or null, can be
            // stored in the holder.
            if(oReplica == null)

                oReplica = new com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder();



            // Replicas are immutable at the java bean level, but might be assigned during remote method invokation

            oReplica.setValue((com.quavanex.catjsystem.catjsyreplica.Replica)iReplica);

        }



        public static void BuildFromJavaType (com.quavanex.catjsystem.catjsyreplica.Replica iReplica, ref com.quavanex.catjsystem.catjsyreplica.IReplica oReplica)

        {

            oReplica = iReplica;

        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder iReplica, ref com.quavanex.catjsystem.catjsyreplica.IReplica oReplica)

        {

            // Expects a non-null holder; the held Replica is returned through the IReplica slot.
            oReplica = iReplica.getValue();

        }



        // ------------------ ARRAY TYPES --------------------



        // booleanArray



        public static void ConvertToJavaHolder (bool[] iBooleanArray, ref com.quavanex.catjwsinfra.catjwsitype.BooleanArrayHolder oBooleanArray)

        {

            if(oBooleanArray == null)

                oBooleanArray = new com.quavanex.catjwsinfra.catjwsitype.BooleanArrayHolder();



            // Plain arrays go into the holder without element conversion, unlike bean arrays; a
            // null array is passed to setValue as is.
            oBooleanArray.setValue( iBooleanArray);



        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.BooleanArrayHolder iBooleanArray, ref bool[] oBooleanArray)

        {

            // Expects a non-null holder; getValue's array is returned to the caller without
            // element conversion.
            oBooleanArray = iBooleanArray.getValue();

        }



        // byteArray



        public static void ConvertToJavaHolder (sbyte[] iByteArray, ref com.quavanex.catjwsinfra.catjwsitype.ByteArrayHolder oByteArray)

        {

            if(oByteArray == null)

                oByteArray = new com.quavanex.catjwsinfra.catjwsitype.ByteArrayHolder();



            // Same pattern as the boolean array: no element conversion, holder created when
            // missing.
            oByteArray.setValue( iByteArray);

        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.ByteArrayHolder iByteArray, ref sbyte[] oByteArray)

        {

            oByteArray = iByteArray.getValue();

        }



        // shortArray



        public static void ConvertToJavaHolder (short[] iShortArray, ref com.quavanex.catjwsinfra.catjwsitype.ShortArrayHolder oShortArray)

        {

            if(oShortArray == null)

                oShortArray = new com.quavanex.catjwsinfra.catjwsitype.ShortArrayHolder();



            oShortArray.setValue( iShortArray);

        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.ShortArrayHolder iShortArray, ref short[] oShortArray)

        {

            oShortArray = iShortArray.getValue();

        }



        // intArray



        public static void ConvertToJavaHolder (int[] iIntArray, ref com.quavanex.catjwsinfra.catjwsitype.IntArrayHolder oIntArray)

        {

            if(oIntArray == null)

                oIntArray = new com.quavanex.catjwsinfra.catjwsitype.IntArrayHolder();



            oIntArray.setValue( iIntArray);

        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.IntArrayHolder iIntArray, ref int[] oIntArray)

        {

            // The int array comes back exactly as the holder returns it.
            oIntArray = iIntArray.getValue();

        }



        // longArray



        public static void ConvertToJavaHolder (System.Int64[] iLongArray, ref com.quavanex.catjwsinfra.catjwsitype.LongArrayHolder oLongArray)

        {

            if(oLongArray == null)

                oLongArray = new com.quavanex.catjwsinfra.catjwsitype.LongArrayHolder();



            oLongArray.setValue( iLongArray);

        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.LongArrayHolder iLongArray, ref System.Int64[] oLongArray)

        {

            oLongArray = iLongArray.getValue();

        }



        // floatArray



        public static void ConvertToJavaHolder (float[] iFloatArray, ref com.quavanex.catjwsinfra.catjwsitype.FloatArrayHolder oFloatArray)

        {

            if(oFloatArray == null)

                oFloatArray = new com.quavanex.catjwsinfra.catjwsitype.FloatArrayHolder();



            oFloatArray.setValue( iFloatArray);

        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.FloatArrayHolder iFloatArray, ref float[] oFloatArray)

        {

            oFloatArray = iFloatArray.getValue();

        }



        // doubleArray



        public static void ConvertToJavaHolder (double[] iDoubleArray, ref com.quavanex.catjwsinfra.catjwsitype.DoubleArrayHolder oDoubleArray)

        {

            if(oDoubleArray == null)

                oDoubleArray = new com.quavanex.catjwsinfra.catjwsitype.DoubleArrayHolder();



            oDoubleArray.setValue( iDoubleArray);

        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.DoubleArrayHolder iDoubleArray, ref double[] oDoubleArray)

        {

            oDoubleArray = iDoubleArray.getValue();

        }



        // stringArray



        public static void ConvertToJavaHolder (string[] iStringArray, ref com.quavanex.catjwsinfra.catjwsitype.StringArrayHolder oStringArray)

        {

            if(oStringArray == null)

                oStringArray = new com.quavanex.catjwsinfra.catjwsitype.StringArrayHolder();



            oStringArray.setValue( iStringArray);

        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.StringArrayHolder iStringArray, ref string[] oStringArray)

        {

            // A null holder yields a null array instead of an exception; otherwise the held value
            // is cast to string[].
            if(iStringArray == null)

                oStringArray = null;

            else

                oStringArray = (string[])iStringArray.getValue();

        }





        // DateTimeTime to java.util.GregorianCalendar



        public static void ConvertToJavaType (DateTime[] iDateTimeArray, ref java.util.GregorianCalendar[] oDateTimeArray)

        {

            // A null source gives a null target, discarding any array the caller passed in.
            if(iDateTimeArray == null)

                {

                oDateTimeArray = null;

                return;

                }



            // Same reuse rule as the bean arrays: two DateTimes and an existing two-element
            // calendar array keep that array, and each calendar in it is updated in place; a
            // three-element target would be replaced by a new two-element array.
            if(oDateTimeArray == null || oDateTimeArray.Length != iDateTimeArray.Length)

                {

                oDateTimeArray = new java.util.GregorianCalendar[iDateTimeArray.Length];

                }



            int i = 0;



            for(int j = iDateTimeArray.Length; i < j; i++)

            {

                DateTime oDateTime = iDateTimeArray[i];

                // A null slot, as in a freshly allocated array, makes the scalar overload allocate
                // a GregorianCalendar for that index.
                java.util.GregorianCalendar oJavaDateTime = oDateTimeArray[i];

                ConvertToJavaType(oDateTime, ref oJavaDateTime);

                oDateTimeArray[i] = oJavaDateTime;

            }

        }



        /// <summary>
        /// Mirror of the conversion above; a null Java array gives a null CLR array.
        /// </summary>
        public static void BuildFromJavaType (java.util.GregorianCalendar[] iDateTimeArray, ref DateTime[] oDateTimeArray)

        {

            if(iDateTimeArray == null)

                {

                oDateTimeArray = null;

                return;

                }



            // A CLR array of matching length is reused; otherwise a new DateTime array of the Java
            // array's length replaces it.
            if(oDateTimeArray == null || oDateTimeArray.Length != iDateTimeArray.Length)

                {

                oDateTimeArray = new DateTime[iDateTimeArray.Length];

                }



            int i = 0;



            for(int j = iDateTimeArray.Length; i < j; i++)

                {

                java.util.GregorianCalendar oJavaDateTime = iDateTimeArray[i];

                DateTime oDateTime = oDateTimeArray[i];

                // Each element goes through the calendar-to-DateTime overload, starting from the
                // DateTime currently at that index of the target.
                BuildFromJavaType(oJavaDateTime, ref oDateTime);

                oDateTimeArray[i] = oDateTime;

                }

        }



        public static void ConvertToJavaHolder (DateTime[] iDateArray, ref com.quavanex.catjwsinfra.catjwsitype.GregorianCalendarArrayHolder oDateArray)

        {

            // The holder is created when missing; a null DateTime array leaves the holder's
            // current value untouched.
            if(oDateArray == null)

                {

                oDateArray = new com.quavanex.catjwsinfra.catjwsitype.GregorianCalendarArrayHolder();

                }



            if(iDateArray != null)

                {

                // A fresh calendar array is built on every call because oCalendarArray starts as
                // null, so the holder never receives an array used by an earlier call.
                java.util.GregorianCalendar[] oCalendarArray = null;

                ConvertToJavaType (iDateArray, ref oCalendarArray);

                oDateArray.setValue (oCalendarArray);

                }

        }



        public static void BuildFromJavaHolder (com.quavanex.catjwsinfra.catjwsitype.GregorianCalendarArrayHolder iDateArray, ref DateTime[] oDateArray)

        {

            // A null holder gives a null array; otherwise the held calendar array, which may
            // itself be null, goes to BuildFromJavaType, which maps null to null and reuses
            // oDateArray when its length matches.
            if(iDateArray == null)

                oDateArray = null;

            else

                {

                java.util.GregorianCalendar[] iRDateArray = (java.util.GregorianCalendar[])iDateArray.getValue();

                BuildFromJavaType (iRDateArray, ref oDateArray);

                }

        }

        #endregion //"Java type => .NET type"

    }

}
