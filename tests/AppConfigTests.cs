/*
 * Checks the value behaviour of IP_Port and ResourceUrl: SetIpPort merges field by field, CopyTo
 * gives an independent copy, and Equals notices a change to any one field. ResourceUrl is driven
 * through reflection, so every public field is covered without being named.
 */
using System;
using System.Reflection;
using Xunit;

namespace Tests
{
    public class AppConfigTests
    {
        static IP_Port Endpoints() =>
            new IP_Port { _LS_ip = "127.0.0.1", _LS_port = 7000, _WS_ip = "127.0.0.2", _WS_port = 7100 };

        [Fact]
        public void SetIpPortMergesOnlyGivenValues()
        {
            IP_Port current = Endpoints();
            current.SetIpPort(new IP_Port { _LS_ip = "127.0.0.9", _WS_port = 7200 });
            Assert.Equal(new IP_Port { _LS_ip = "127.0.0.9", _LS_port = 7000, _WS_ip = "127.0.0.2", _WS_port = 7200 }, current);

            current = Endpoints();
            current.SetIpPort(new IP_Port { _LS_ip = "", _WS_ip = null });
            Assert.Equal(Endpoints(), current);

            // A null argument is expected to throw rather than be ignored.
            Assert.ThrowsAny<NullReferenceException>(() => current.SetIpPort(null));
        }

        [Fact]
        public void IpPortCopyEqualsAndToString()
        {
            IP_Port source = Endpoints();
            IP_Port copy = source.CopyTo();
            Assert.Equal(source, copy);
            // Changing the source after copying must leave the copy's 7100 in place.
            source._WS_port = 1;
            Assert.Equal(7100, copy._WS_port);

            // Each action changes exactly one of the four fields, so Equals must compare all of
            // them.
            Action<IP_Port>[] changes =
            {
                p => p._LS_ip = "x", p => p._LS_port = 1, p => p._WS_ip = "x", p => p._WS_port = 1
            };
            foreach (Action<IP_Port> change in changes)
            {
                IP_Port changed = Endpoints();
                change(changed);
                Assert.False(Endpoints().Equals(changed));
            }
            Assert.False(Endpoints().Equals("127.0.0.1"));

            Assert.Equal("_LS_ip : 127.0.0.1, _LS_port : 7000 _WS_ip : 127.0.0.2, _WS_port : 7100", Endpoints().ToString());
        }

        [Fact]
        public void ResourceUrlCopyAndEqualsCoverEveryField()
        {
            FieldInfo[] fields = typeof(ResourceUrl).GetFields();
            // Pins the count at 16, so the loops below cover the whole type.
            Assert.Equal(16, fields.Length);
            ResourceUrl source = new ResourceUrl();
            foreach (FieldInfo field in fields)
                field.SetValue(source, "https://a.example/" + field.Name);

            foreach (FieldInfo field in fields)
            {
                ResourceUrl copy = source.CopyTo();
                Assert.Equal(source, copy);
                field.SetValue(copy, "https://b.example/");
                Assert.False(source.Equals(copy), field.Name);
            }
            Assert.False(source.Equals(new IP_Port()));
        }
    }
}
