/*
 * Extension attached to a model element: it reports its identifier and its IModelElement. The
 * constants are identifier strings, the same type that IModelElement.getExtension and addExtension
 * take as keys, grouped by family prefix.
 */
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.model
{
	[JavaInterface]
	public interface IModelExtension
	{
		System.String getExtensionIdentifier();
		IModelElement getModelElement();

		/// <summary>
		/// Java family: the type, location and file identifiers all share the "java." prefix.
		/// </summary>
		const System.String JAVA_TYPE_EXTENSION = "java.type";
		const System.String JAVA_V5LOCATION_EXTENSION = "java.v5location";
		const System.String JAVA_FILE_EXTENSION = "java.file";

		/// <summary>
		/// COM family: .h and .cpp pairs for proxy, stub, bean and bean array, plus type, interface
		/// and tie.
		/// </summary>
		const System.String COM_TYPE_EXTENSION = "com.type";
		const System.String COM_INTERFACE_EXTENSION = "com.interface";
		const System.String COM_TIE_EXTENSION = "com.tie";
		const System.String COM_PROXYH_EXTENSION = "com.proxy.h";
		const System.String COM_PROXYCPP_EXTENSION = "com.proxy.cpp";
		const System.String COM_STUBH_EXTENSION = "com.stub.h";
		const System.String COM_STUBCPP_EXTENSION = "com.stub.cpp";
		const System.String COM_BEANH_EXTENSION = "com.bean.h";
		const System.String COM_BEANCPP_EXTENSION = "com.bean.cpp";
		const System.String COM_BEANARRAY_H_EXTENSION = "com.bean.array.h";
		const System.String COM_BEANARRAY_CPP_EXTENSION = "com.bean.array.cpp";

		/// <summary>
		/// Single-word identifiers with no family prefix.
		/// </summary>
		const System.String WSDL_EXTENSION = "wsdl";
		const System.String SCHEMA_EXTENSION = "schema";
		const System.String UDDI_EXTENSION = "uddi";
		const System.String DESCRIPTOR_EXTENSION = "descriptor";

		/// <summary>
		/// C++ family, all with the "cpp." prefix.
		/// </summary>
		const System.String CPP_HEADER_EXTENSION = "cpp.header";
		const System.String CPP_CPP_EXTENSION = "cpp.cpp";
		const System.String CPP_TYPE_EXTENSION = "cpp.type";
		const System.String CPP_TIE_EXTENSION = "cpp.tie";

		/// <summary>
		/// JNI family: the same header and source pairs as COM, plus a Java stub and a type
		/// identifier.
		/// </summary>
		const System.String JNI_PROXYH_EXTENSION = "jni.proxy.h";
		const System.String JNI_PROXYCPP_EXTENSION = "jni.proxy.cpp";
		const System.String JNI_STUBH_EXTENSION = "jni.stub.h";
		const System.String JNI_STUBCPP_EXTENSION = "jni.stub.cpp";
		const System.String JNI_STUBJAVA_EXTENSION = "jni.stub.java";
		const System.String JNI_BEANH_EXTENSION = "jni.bean.h";
		const System.String JNI_BEANCPP_EXTENSION = "jni.bean.cpp";
		const System.String JNI_BEANARRAY_H_EXTENSION = "jni.bean.array.h";
		const System.String JNI_BEANARRAY_CPP_EXTENSION = "jni.bean.array.cpp";
		const System.String JNI_TYPE_EXTENSION = "jnitype";

		/// <summary>
		/// "tst." family, including a shell identifier.
		/// </summary>
		const System.String TST_H_EXTENSION = "tst.h";
		const System.String TST_CPP_EXTENSION = "tst.cpp";
		const System.String TST_IMPLH_EXTENSION = "tst.impl.h";
		const System.String TST_IMPLCPP_EXTENSION = "tst.impl.cpp";
		const System.String TST_SHELL_EXTENSION = "tst.shell";

		const System.String CAADOC_EXTENSION = "caadoc";
	}

}
