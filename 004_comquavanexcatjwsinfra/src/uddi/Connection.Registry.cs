namespace com.quavanex.catjwsinfra.uddi {

using com.quavanex.uddiitf;

// The connection's registry checks: the ping made at construction and the publisher's sign-in.
public sealed partial class Connection {

	/// <summary>Asks the registry for one tModel; fails when it cannot be reached.</summary>
	public void pingUDDIRegistry()
	{
		try {
			_proxy.findTModel("uddi-org:inquiry", null, null, null, 1);
		}
		catch (System.Exception e) {
			TraceUtils.traceException(Utils.getTrace(), e);
			throw new UDDIConnectionException("UDDI registry unreachable at " + _inquiryUrl);
		}
	}

	/// <summary>The publisher's authentication info, asked of the registry once per URL setting.</summary>
	public System.String authenticate()
	{
		if (_authInfo == null) {
			try {
				_authInfo = _proxy.getAuthToken(_publisherUsr, _publisherPwd).getAuthInfoString();
			}
			catch (System.Exception e) {
				TraceUtils.traceException(Utils.getTrace(), e);
				throw new UDDIConnectionException("UDDI authentication failed for " + _publisherUsr);
			}
		}
		return _authInfo;
	}
}

/// <summary>A UDDI connection could not be set up or used.</summary>
public class UDDIConnectionException : java.lang.RuntimeException {
	public UDDIConnectionException(System.String message) : base(message) { }
}

/// <summary>The inquiries made through a connection: businesses and services by name.</summary>
public sealed class Inquiry {
	private Connection _connection;

	internal Inquiry(Connection connection) { _connection = connection; }

	public IBusinessList findBusiness(System.String name)
	{
		return _connection.getProxy().findBusiness(names(name), null, null, null, null, null, 0);
	}

	public IServiceList findService(System.String businessKey, System.String name)
	{
		return _connection.getProxy().findService(businessKey, names(name), null, null, null, 0);
	}

	private java.util.Vector names(System.String name)
	{
		java.util.Vector names = new java.util.Vector();
		names.addElement(_connection.getFactory().createName(name, null));
		return names;
	}
}

/// <summary>The publications made through a connection, signed in as its publisher.</summary>
public sealed class Publish {
	private Connection _connection;

	internal Publish(Connection connection) { _connection = connection; }

	public IBusinessDetail saveBusiness(IBusinessEntity business)
	{
		java.util.Vector v = new java.util.Vector();
		v.addElement(business);
		return _connection.getProxy().saveBusiness(_connection.authenticate(), v);
	}

	public IServiceDetail saveService(IBusinessService service)
	{
		java.util.Vector v = new java.util.Vector();
		v.addElement(service);
		return _connection.getProxy().saveService(_connection.authenticate(), v);
	}
}
}
