/*
 * Exercises the CLR bridge classes used by a native host: registering a login exit, binding and
 * toggling a trace, and finding services by category or id. NativeLogin echoes the registered data
 * and function values, so the test can tell which ones the bridge passed. Each test enters the
 * Part004 Server before looking up services, and Dispose clears the current session so it does not
 * carry over to the next test.
 */
using System;
using System.Reflection;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.clrbridge;
using Enterprise.Tests.Part004;
using Xunit;

namespace Enterprise.Tests.Part080
{
    /// <summary>The native side's login exit: it answers with the data and function values it registered.</summary>
    public class NativeLogin : ICATLoginCpp
    {
        /// <summary>
        /// Returns a single header built from data and loginFct; with the registration below this
        /// gives "Authorization: native 7/11".
        /// </summary>
        public string[] login(string header, long data, long loginFct) { return new string[] { "Authorization: native " + data + "/" + loginFct }; }
        public string[] proxyLogin(string header, long data, long proxyLoginFct) { return new string[] { "Proxy-Authorization: native " + data + "/" + proxyLoginFct }; }
    }

    public class BridgeTests : IDisposable
    {
        /// <summary>No session stays current on the test thread.</summary>
        public void Dispose()
        {
            CATSession.setCurrentSession(null);
        }

        /// <summary>What the CATIA V5 process does through the bridge: login exit, trace, service lookup.</summary>
        [Fact]
        public void NativeHostUsesTheBridgeEntryClasses()
        {
            CATLoginClr logins = new CATLoginClr();
            // The three numbers are the data value, the login function and the proxy login
            // function, so a normal login returns 7/11 and a proxy login 7/13.
            CATILogin exit = logins.register(new NativeLogin(), 7, 11, 13);
            Assert.Equal(new string[] { "Authorization: native 7/11" }, CATLogin.login("Basic realm=x", false));
            Assert.Equal(new string[] { "Proxy-Authorization: native 7/13" }, CATLogin.login("Basic realm=x", true));
            logins.unregister(exit);
            // Once the exit is unregistered, no exit answers and CATLogin.login returns null.
            Assert.Null(CATLogin.login("Basic realm=x", false));

            CATJWSTraceClr trace = new CATJWSTraceClr();
            trace.bindTo("CppDispatcher");
            trace.setActive(true);
            // The trace is looked up by name in CATTrace, so the bridge object acts on the shared
            // trace and is switched off again afterwards.
            Assert.True(CATTrace.getTrace("CppDispatcher").isActivated());
            trace.setActive(false);

            Server.Enter();
            // findServices takes parallel arrays of category names and values; one service matches
            // type=calculator and none matches type=none.
            ICategorizedServiceClr[] services = new CATServiceManagerClr().findServices(new string[] { "type" }, new string[] { "calculator" });
            Assert.Single(services);
            Assert.Equal(Server.ServiceId, services[0].getId());
            Assert.Equal("calculator", services[0].getCategoryValue("type"));
            Assert.Empty(new CATServiceManagerClr().findServices(new string[] { "type" }, new string[] { "none" }));
        }

        /// <summary>The native side calls a found service through the COM interface the bridge makes from its Java interface.</summary>
        [Fact]
        public void FoundServiceIsCalledThroughItsComProxy()
        {
            Server.Enter();
            ICATJWSComInterface service = new CATServiceManagerClr().findService(Server.ServiceId);

            Assert.Equal("6d2f1c0a-5b1e-4c57-9d0e-2f7a3c9b1e44", service.getComIID());
            // The ICalcClr interface is found by name among the interfaces of the proxy's runtime
            // type and its add method is called by reflection.
            MethodInfo add = Array.Find(service.GetType().GetInterfaces(), t => t.Name == "ICalcClr").GetMethod("add");
            Assert.Equal(5, add.Invoke(service, new object[] { 2, 3 }));
            // A negative operand makes the service throw. Reflection wraps that in a
            // TargetInvocationException, whose inner exception is the CATServiceException carrying
            // the service's message.
            TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => add.Invoke(service, new object[] { -2, 3 }));
            Assert.Equal("negative operand", Assert.IsType<CATServiceException>(e.InnerException).getMessage());
        }
    }
}
