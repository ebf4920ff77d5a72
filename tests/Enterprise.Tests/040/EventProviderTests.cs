/*
 * Tests the event provider against a fake player that serves as both connection point container
 * and connection point. The player keeps each advised sink by cookie, so the test can see whether
 * firing reaches the handlers in order, whether removing one handler stops it, and whether Dispose
 * leaves no sink advised.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using CaltaZo;
using Xunit;

namespace Enterprise.Tests.Part040
{
    public class EventProviderTests
    {
        // The player plug-in's side of the connection: keeps the advised sinks by cookie.
        class Player : IConnectionPointContainer, IConnectionPoint
        {
            public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
            int next = 100;
            /// <summary>
            /// Only this one interface id gets a connection point; any other id yields null.
            /// </summary>
            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { ppCP = riid == new Guid("75EE3390-7BD8-41AD-BC9F-7D234F2F666A") ? this : null; }
            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
            /// <summary>
            /// The cookie is incremented before use, so the first sink gets 101.
            /// </summary>
            public void Advise(object pUnkSink, out int pdwCookie) { pdwCookie = ++next; Sinks.Add(pdwCookie, pUnkSink); }
            public void Unadvise(int dwCookie) { Sinks.Remove(dwCookie); }
            public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = this; }
            public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
            /// <summary>
            /// Iterates a copy of the sinks so that a sink unadvised during firing does not change
            /// the dictionary being enumerated. Each sink is cast to the events interface to
            /// receive the call.
            /// </summary>
            public void Fire(string name, string args) { foreach (var s in new List<object>(Sinks.Values)) ((_VIALivePlayerPluginEventsInterface)s).OnEvent(name, args); }
        }

        [Fact]
        public void HandlersAreAdvisedCalledUnadvisedAndReleasedOnDispose()
        {
            var player = new Player();
            var provider = new _VIALivePlayerPluginEventsInterface_EventProvider(player);
            var heard = new List<string>();
            _VIALivePlayerPluginEventsInterface_OnEventEventHandler a = (n, p) => heard.Add("a:" + n);
            _VIALivePlayerPluginEventsInterface_OnEventEventHandler b = (n, p) => heard.Add("b:" + n);
            ((_VIALivePlayerPluginEventsInterface_Event)provider).OnEvent += a;
            ((_VIALivePlayerPluginEventsInterface_Event)provider).OnEvent += b;
            player.Fire("Play", "");
            // Handlers run in the order they were added.
            Assert.Equal(new[] { "a:Play", "b:Play" }, heard);

            ((_VIALivePlayerPluginEventsInterface_Event)provider).OnEvent -= a;
            heard.Clear();
            player.Fire("Stop", "");
            Assert.Equal(new[] { "b:Stop" }, heard);

            provider.Dispose();
            // After Dispose no sink may remain registered with the player.
            Assert.Empty(player.Sinks);
        }
    }
}
