namespace com.quavanex.catjwsinfra.uddi {

using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsysetting;
using com.quavanex.catjsystem.catjsysso;
using com.quavanex.uddiitf;

/// <summary>
/// Class representing a UDDI connection through a UDDI registry
/// offerring SOAP interfaces to the Inquiry and Publish services.  
/// </summary>
public sealed partial class Connection {

	private System.String _inquiryUrl = null;
	private System.String _publishUrl = null;
	private System.String _publisherUsr = null;
	private System.String _publisherPwd = null;
	private System.String _authInfo = null;

	private UddiFactory _factory = null;
	private IUddiProxy _proxy = null;

	private Inquiry _inquiry = null;
	private Publish _publish = null;

	/// <summary>
	/// Constructor.
	/// <para>The UDDI registry inquiry and publish URL are read from the CATEnvironment
    /// of the CATSession given as a parameter.
	/// The UDDI registry publisher username and password are read from the CATSettings. 
	/// </para>
	/// </summary>
	/// <param name="session"> a CATSession. </param>
	/// <exception cref="com.quavanex.catjwsinfra.uddi.UDDIConnectionException"> if any parameter is null or empty, or bad URLs. </exception>
    public Connection(CATSession session)
	{
		if(session == null)
			throw new UDDIConnectionException("CATSession is null");

		CATEnvironment env = session.getEnv();
		if(env == null)
			throw new UDDIConnectionException("CATEnvironment is null");

		// The proxy must exist before the URL setters run, because they pass each URL on to it.
		_factory = UddiFactory.getInstance();
		_proxy = _factory.createProxy();

		System.String inquiryUrl = env.getValue("CATUDDIInquiryURL",null);
		System.String publishUrl = env.getValue("CATUDDIPublishURL",null);

		// Null URLs are rejected here because the setters silently ignore a null value and would
		// leave the connection without an endpoint.
		if(inquiryUrl == null)
			throw new UDDIConnectionException("UDDI inquiry URL is null");
		if(publishUrl == null)
			throw new UDDIConnectionException("UDDI publish URL is null");

		setInquiryUrl(inquiryUrl);
		setPublishUrl(publishUrl);

		try {
		 	CATSetting settings = new CATSetting(env, true);
		    System.String publisherUsr = settings.getString("UDDIRegistry","CATUDDIPublisherUsr",null);
		    System.String publisherPwd = settings.getString("UDDIRegistry","CATUDDIPublisherPwd",null);
		    // The stored password is Base64 text and is decoded before use; the user name is
		    // stored in plain text.
		    if(publisherPwd != null)
		    	publisherPwd = System.Text.Encoding.UTF8.GetString((byte[])(System.Array)CATBase64Utils.decode(publisherPwd));
		    setPublisherUsr(publisherUsr);
		    setPublisherPwd(publisherPwd);
		}
		catch(CATSettingException e){
			TraceUtils.traceException(Utils.getTrace(),e);
			throw new UDDIConnectionException("Unable to read CATSettings");	
		}
	    
	    // Inquiry and Publish are handed this connection before the registry ping, so they exist
	    // even if the ping fails.
	    _inquiry = new Inquiry(this);
	    _publish = new Publish(this);

		// Construction fails unless the registry can be reached; the second constructor does not
		// ping.
		pingUDDIRegistry();
	}

	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="inquiryUrl"> The URL of the UDDI registry inquiry service. </param>
	/// <param name="publishUrl"> The URL of the UDDI registry publish service. </param>
	/// <param name="publisherUsr"> The username to be used for publishing purpose. </param>
	/// <param name="publisherPwd"> The password to be used for publishing purpose. </param>
	/// <exception cref="com.quavanex.catjwsinfra.uddi.UDDIConnectionException"> if any parameter is null or empty, or bad URLs. </exception>
    public Connection(System.String inquiryUrl, System.String publishUrl, System.String publisherUsr, System.String publisherPwd)
	{
		_factory = UddiFactory.getInstance();
		_proxy = _factory.createProxy();
		setInquiryUrl(inquiryUrl);
		setPublishUrl(publishUrl);
		// The password passed to this constructor must be Base64 encoded as well, just as in the
		// settings.
		if(publisherPwd != null)
	    	publisherPwd = System.Text.Encoding.UTF8.GetString((byte[])(System.Array)CATBase64Utils.decode(publisherPwd));
		setPublisherUsr(publisherUsr);
		setPublisherPwd(publisherPwd);
	}
	
	/// <summary>
	/// Gets the UDDI client proxy. </summary>
	/// <returns> the UDDI client proxy. </returns>
	public IUddiProxy getProxy(){
		return _proxy;
	}

	/// <summary>
	/// Gets the Inquiry proxy. </summary>
	/// <returns> the Inquiry proxy. </returns>
	public Inquiry getInquiryProxy(){
		return _inquiry;
	}

	/// <summary>
	/// Gets the Publish proxy. </summary>
	/// <returns> the Publish proxy. </returns>
	public Publish getPublishProxy(){
		return _publish;
	}

	/// <summary>
	/// Gets the proxy factory. </summary>
	/// <returns> the proxy factory. </returns>
	public UddiFactory getFactory(){
		return _factory;
	}

	/// <summary>
	/// Sets the inquiry SOAP endpoint URL for the registry.
	/// <para>Calling this method on a connection clears any existing authentication info.
	///   (see authenticate)
	/// </para>
	/// </summary>
	/// <exception cref="com.quavanex.catjwsinfra.uddi.UDDIConnectionException"> if a bad URL is given. </exception>
	public void setInquiryUrl(System.String inquiryUrl)
	{
		try
		{
			// The comparison is by reference, so an equal string held in another instance still
			// counts as a change and resets the authentication info. A null URL is ignored rather
			// than rejected.
			if (inquiryUrl != null && !(System.Object.ReferenceEquals(_inquiryUrl, inquiryUrl)))
			{
				_inquiryUrl = inquiryUrl;
				_proxy.setInquiryURL(inquiryUrl);
				TraceUtils.traceInfo(Utils.getTrace(),"Inquiry URL: " + inquiryUrl);
				// Cleared after the proxy has taken the new URL, so authentication obtained
				// against the old endpoint is not reused.
				_authInfo = null;
			}
		}
		catch (System.Exception e)
		{
			TraceUtils.traceException(Utils.getTrace(),e);
			throw new UDDIConnectionException("Invalid inquiry URL value");
		}
	}
	
	/// <summary>
	/// Gets the inquiry SOAP endpoint URL for a registry.
	/// </summary>
	/// <returns> the inquiry SOAP endpoint URL for a registry </returns>
	public System.String getInquiryUrl(){
		return _inquiryUrl;
	}

	/// <summary>
	/// Sets the publish SOAP endpoint URL for the registry.
	/// <para>Calling this method on a connection clears any existing authentication info.
	///   (see authenticate)
	/// </para>
	/// </summary>
	/// <exception cref="com.quavanex.catjwsinfra.uddi.UDDIConnectionException"> if a bad URL is given. </exception>
	public void setPublishUrl(System.String publishUrl)
	{
		try
		{
			if (publishUrl != null && !(System.Object.ReferenceEquals(_publishUrl, publishUrl)))
			{
				_publishUrl = publishUrl;
				_proxy.setPublishURL(publishUrl);
				TraceUtils.traceInfo(Utils.getTrace(),"Publish URL: " + publishUrl);
				_authInfo = null;
			}
		}
		catch (System.Exception e)
		{
			TraceUtils.traceException(Utils.getTrace(),e);
			throw new UDDIConnectionException("Invalid publish URL value");
		}
	}
	
	/// <summary>
	/// Returns the publish SOAP endpoint URL for a registry.
	/// </summary>
	/// <returns> The publish SOAP endpoint URL for a registry. </returns>
	public System.String getPublishUrl(){
		return _publishUrl;
	}
	
	/// <summary>
	/// Sets the username to be used when publishing to a given registry.
	/// This value must correspond to a username registered for publishing
	/// purposes (authorized username).
	/// </summary>
	/// <param name="publisherUsr"> The username. </param>
	public void setPublisherUsr(System.String publisherUsr)
	{
		TraceUtils.traceInfo(Utils.getTrace(),"Username: " + publisherUsr);
		_publisherUsr = publisherUsr;
	}
	
	/// <summary>
	/// Sets the password to be used when publishing to a given registry.
	/// This value must correspond to a password registered for publishing
	/// purposes (authorized password).
	/// </summary>
	/// <param name="publisherPwd"> The password. </param>
	public void setPublisherPwd(System.String publisherPwd)
	{
		// Only a mask is traced, so the decoded password never reaches the trace; null is traced
		// as an empty value.
		TraceUtils.traceInfo(Utils.getTrace(),"Password: " + ((publisherPwd == null) ? null : "********"));
		_publisherPwd = publisherPwd;
	}
}
}
