/*
 * Checks how a unit's manager reaches the gateway. The client it builds must point at the unit's
 * configured address and be accepted, the organization list must put the calling unit first, and a
 * refused login or an empty address must make the call throw. Each test builds its own
 * TestEnvironment and disposes it through using.
 */
using System;
using System.Linq;
using System.Net;
using Xunit;

namespace QLVB.Truclienthong.Tests
{
    public class GatewayConnectionTests
    {
        [Fact]
        public void ConnectGateway_builds_a_client_that_the_gateway_accepts()
        {
            using (var env = new TestEnvironment())
            {
                // ConnectGateway reads unit A's configuration, so the client's Url must equal the
                // "TrucLienthongTinh" value, and a call made with it must return three
                // organizations.
                var client = env.A.CreateManager().ConnectGateway();

                Assert.Equal(env.A.Config["TrucLienthongTinh"], client.Url);
                Assert.Equal(3, client.getOrganizations("1").Length);
            }
        }

        [Fact]
        public void GetAllOrganization_lists_the_own_unit_first()
        {
            using (var env = new TestEnvironment())
            {
                var orgs = env.B.CreateManager().GetAllOrganization();

                // Unit B asks here, so B's own code H01.02 comes first and the others follow in
                // the order H01.01, H01.03. A is then at index 1, and its name and edxml code must
                // match A's organization entry.
                Assert.Equal(new[] { "H01.02", "H01.01", "H01.03" }, orgs.Select(o => o.code));
                Assert.Equal(env.Org(env.A).Name, orgs[1].name);
                Assert.Equal(env.Org(env.A).EdxmlCode, orgs[1].edxmlCode);
                Assert.All(orgs, o => Assert.Equal(2803, o.ChuanLienThong));
            }
        }

        [Fact]
        public void A_wrong_password_or_an_empty_address_fails_the_call()
        {
            using (var env = new TestEnvironment())
            {
                // The manager reads its settings from the unit it is created from, so changing
                // Config before CreateManager is enough to make it log in with a bad password.
                env.A.Config["PasswordTrucTinh"] = "wrong";
                var refused = Assert.Throws<WebException>(() => env.A.CreateManager().GetAllOrganization());
                // A refused login must surface as a WebException whose response is an
                // HttpWebResponse with status 401.
                Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)refused.Response).StatusCode);

                env.B.Config["TrucLienthongTinh"] = "";
                // With an empty address no request is made at all: building the client itself must
                // throw UriFormatException, not WebException.
                Assert.Throws<UriFormatException>(() => env.B.CreateManager().ConnectGateway());
            }
        }
    }
}
