/*
 * Checks that SoapHelper's account query and account check reach the gateway that GatewayFixture
 * runs, using the credentials that Ui.SetAccount puts into the account singleton.
 */
using Dalmemex.Libraries.ObjTools;
using SMSCExcelAddIn.BusinessLogic.Helper;
using Xunit;

namespace SMSCExcelAddIn.Tests
{
    /// <summary>The account calls through the Information proxy, against the stand-in gateway.</summary>
    [Collection("Gateway")]
    public class GatewayTests
    {
        [Fact]
        public void Account_is_read_and_checked_only_with_the_right_password()
        {
            SoapHelper soap = Singleton<SoapHelper>.UniqueInstance;
            Ui.SetAccount("3003", "geheim");
            // The 42 is the third field of serial 3003's line in the fixture's account list; with
            // the wrong password GetAccount gives 0 instead of throwing.
            Assert.Equal(42, soap.GetAccount());
            Assert.True(soap.CheckAccount("3003", "geheim"));

            Ui.SetAccount("3003", "falsch");
            Assert.Equal(0, soap.GetAccount());
            Assert.False(soap.CheckAccount("3003", "falsch"));
        }
    }
}
