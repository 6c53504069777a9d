using System;

namespace BravoLia.TsIsmCore.Util
{
    /// <summary>
    /// Additional info to classify message.
    /// 
    /// There are some messages duplicated (like unsupported discrete support problem).
    /// Therefore we have to collect complete info about it.
    /// </summary>
    public class ConversionMessageInfo
    {
        private string guid;

        private ConversionMessageObjectType objectType;

        private ConversionMessageUseCase useCase;

        private string description;

        /// <summary>
        /// Identity of a conversion message: guid, object type and use case. The description only
        /// carries text.
        /// </summary>
        public ConversionMessageInfo(String guid, ConversionMessageObjectType objType, 
                                    ConversionMessageUseCase useCase, string description)
        {
            this.guid = guid;
            this.objectType = objType;
            this.useCase = useCase;
            this.description = description;
        }

        public ConversionMessageInfo(String guid, ConversionMessageObjectType objType,
                                    ConversionMessageUseCase useCase) : 
                                    this(guid, objType, useCase, string.Empty)
        {
        }

        public String Guid
        {
            get { return guid; }
        }

        public ConversionMessageObjectType ObjectType
        {
            get { return objectType; }
        }

        public ConversionMessageUseCase UseCase
        {
            get { return useCase; }
        }

        public string Description
        {
            get { return description; }
        }

        public override bool Equals(object obj)
        {
            ConversionMessageInfo info = obj as ConversionMessageInfo;
            if (info == null)
                return false;

            // We don't compare description object. We are interested only in 
            // change unique guid (because we don't have direct id of the node in the model). 
            // And about other ism use cases.
            if (info.guid == this.guid && info.objectType == this.objectType && 
                info.useCase == this.useCase)
                return true;
            else
                return false;
        }

        public override int GetHashCode()
        {
            // Hashing on the guid alone stays consistent with Equals, since equal infos always
            // share a guid.
            return guid.GetHashCode();
        }

        public override String ToString()
        {
            string ret = guid + ":" + objectType + " ; " + useCase + description;
            return ret;
        }
    }
}
