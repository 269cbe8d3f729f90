/*
 * Checks which failure code Verify returns for passwords that break one rule each, and that a
 * policy survives a BinaryFormatter round trip with every field intact.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Pelmevia.Utility;
using Xunit;

namespace Security.Tests
{
    public class PasswordPolicyTests
    {
        /// <summary>
        /// Each row breaks a single rule: "Ab1!" is too short, and the others each lack a number, a
        /// valid symbol, an upper-case letter or a lower-case letter; null is expected to give 7.
        /// </summary>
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
            // Only the length is set here; the expected codes require the constructor's value to
            // demand at least one of each class.
            PelmeviaPasswordPolicy policy = new PelmeviaPasswordPolicy(1);
            policy.nPasswordLength = 8;
            policy.strValidSymbols = "!, @";

            Assert.Equal(nExpected, PelmeviaPassword.Verify(policy, "user", strPassword));
        }

        [Fact]
        public void PolicyComesBackFromAFormatterWithEveryField()
        {
            PelmeviaPasswordPolicy policy = new PelmeviaPasswordPolicy(-1);
            policy.nPolicyID = 7;
            policy.nPasswordLength = 12;
            policy.nNumberOfUpperCase = 2;
            policy.nNumberOfLowerCase = 3;
            policy.nNumberOfSymbols = 4;
            policy.nNumberOfNumbers = 5;
            policy.strValidSymbols = "!, @";

            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, policy);
                stream.Position = 0;

                // Assert.Equal uses Equals, so this passes only if the type compares its fields;
                // two distinct instances would otherwise differ by reference.
                Assert.Equal(policy, (PelmeviaPasswordPolicy)formatter.Deserialize(stream));
            }
        }
    }
}
