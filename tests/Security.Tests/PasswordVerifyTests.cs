using Pelmevia.Utility;
using Xunit;

namespace Security.Tests
{
    public class PasswordVerifyTests
    {
        [Theory]
        [InlineData("Ab1!cdef", 0)]
        [InlineData("Ab1!", 1)]
        [InlineData("Abc!defg", 2)]
        [InlineData("Ab1xcdef", 3)]
        [InlineData("ab1!cdef", 4)]
        [InlineData("AB1!CDEF", 5)]
        [InlineData(null, 7)]
        public void VerifyReturnsTheFirstFailedRule(string strPassword, int nExpected)
        {
            PelmeviaPasswordPolicy policy = new PelmeviaPasswordPolicy(1);
            policy.nPasswordLength = 8;
            policy.strValidSymbols = "!, @";

            Assert.Equal(nExpected, PelmeviaPassword.Verify(policy, "user", strPassword));
        }
    }
}
