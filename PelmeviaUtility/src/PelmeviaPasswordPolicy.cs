/*
 * Stores one password policy as plain public fields and converts it to and from a
 * SerializationInfo by hand. Saving and restoring work only while both halves use the same string
 * key and type for each field.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace Pelmevia.Utility
{
    [Serializable]
    public struct PelmeviaPasswordPolicy : ISerializable
    {
        #region Member Variables

        public int nPolicyID;

        public int nPasswordLength;
        public int nNumberOfUpperCase;
        public int nNumberOfLowerCase;
        public int nNumberOfSymbols;
        public int nNumberOfNumbers;
        public string strValidSymbols;
        #endregion

        #region ISerializable Members

        /// <summary>
        /// Assigns the one given value to every numeric field, the ID included, so an argument of 0
        /// yields an all-zero policy. A struct constructor must set every field before it returns.
        /// </summary>
        public PelmeviaPasswordPolicy(int nInitValue)
        {

            nPolicyID  = nInitValue;

            nPasswordLength = nInitValue;
            nNumberOfUpperCase = nInitValue;
            nNumberOfLowerCase = nInitValue;
            nNumberOfSymbols = nInitValue;
            nNumberOfNumbers = nInitValue;
            strValidSymbols = "";

        }

        [SecurityPermission(SecurityAction.Demand,
          Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(
          SerializationInfo info, StreamingContext context)
        {

            // Each key equals its field's name, and the restoring constructor reads back these
            // exact keys.
            info.AddValue("nPolicyID", nPolicyID);

            info.AddValue("nPasswordLength", nPasswordLength);
            info.AddValue("nNumberOfUpperCase", nNumberOfUpperCase);
            info.AddValue("nNumberOfLowerCase", nNumberOfLowerCase);
            info.AddValue("nNumberOfSymbols", nNumberOfSymbols);
            info.AddValue("nNumberOfNumbers", nNumberOfNumbers);
            info.AddValue("strValidSymbols", strValidSymbols);
        }

        [SecurityPermission(SecurityAction.Demand,
       Flags = SecurityPermissionFlag.SerializationFormatter)]
        public PelmeviaPasswordPolicy(SerializationInfo info, StreamingContext context)
        {
            // GetInt32 and GetString throw SerializationException when a key is missing, so saved
            // data lacking any field cannot be restored.
            nPolicyID = info.GetInt32("nPolicyID");
            nPasswordLength = info.GetInt32("nPasswordLength");
            nNumberOfUpperCase = info.GetInt32("nNumberOfUpperCase");
            nNumberOfLowerCase = info.GetInt32("nNumberOfLowerCase");
            nNumberOfSymbols = info.GetInt32("nNumberOfSymbols");
            nNumberOfNumbers = info.GetInt32("nNumberOfNumbers");
            strValidSymbols = info.GetString("strValidSymbols");
        }
        #endregion
    }
}
