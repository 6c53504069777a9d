/*
 * Collects conversion messages in static state that every caller shares until ResetMessages clears
 * it. Error messages are ConversionMessageInfo objects filed by object type and then by use case,
 * and they can be read back by either key or by both. Other messages are plain strings, kept in
 * one list per category. Every add skips an entry already present, and every getter returns a new
 * list, so callers cannot change the stored collections.
 */
using System.Collections.Generic;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Util
{
    public static class ConversionMessageCenter
    {
        /// <summary>
        /// The outer key is the message's ObjectType and the inner key its UseCase; AddErrorMessage
        /// creates both levels on first use.
        /// </summary>
        private static Dictionary<ConversionMessageObjectType, Dictionary<ConversionMessageUseCase, List<ConversionMessageInfo>>> errorMessages =
            new Dictionary<ConversionMessageObjectType, Dictionary<ConversionMessageUseCase, List<ConversionMessageInfo>>>();

        /// <summary>
        /// Each string list keeps insertion order and holds each distinct text only once.
        /// </summary>
        private static List<string> materialMappingMessages = new List<string>();
        private static List<string> sectionMappingMessages = new List<string>();
        private static List<string> rebarMappingMessages = new List<string>();
        /// <summary>
        /// Backs AddBeamMappingMessage and GetBeamMappingMessages.
        /// </summary>
        private static List<string> beanMappingMessages = new List<string>();
        private static List<string> contourPlatesMappingMessages = new List<string>();
        private static List<string> warningMessages = new List<string>();


        public static void AddErrorMessage(ConversionMessageInfo messageInfo)
        {
            // store messages with object type as key
            if (!errorMessages.ContainsKey(messageInfo.ObjectType))
            {
                errorMessages.Add(messageInfo.ObjectType, new Dictionary<ConversionMessageUseCase, List<ConversionMessageInfo>>());
            }
            if (!errorMessages[messageInfo.ObjectType].ContainsKey(messageInfo.UseCase))
            {
                errorMessages[messageInfo.ObjectType].Add(messageInfo.UseCase, new List<ConversionMessageInfo>());
            }
            // Duplicates are found with List.Contains, which relies on ConversionMessageInfo's
            // Equals, and only within the list for the same object type and use case.
            if (!errorMessages[messageInfo.ObjectType][messageInfo.UseCase].Contains(messageInfo))
            {
                errorMessages[messageInfo.ObjectType][messageInfo.UseCase].Add(messageInfo);
            }

        }

        /// <summary>
        /// Concatenates the lists of every use case under the given type; an unknown type yields an
        /// empty list rather than null.
        /// </summary>
        public static List<ConversionMessageInfo> GetMessagesByObjectType(ConversionMessageObjectType objectType)
        {
            List<ConversionMessageInfo> listMessageInfo = new List<ConversionMessageInfo>();
            if (errorMessages.ContainsKey(objectType))
            {
                foreach (KeyValuePair<ConversionMessageUseCase, List<ConversionMessageInfo>> kvp in errorMessages[objectType])
                {
                    listMessageInfo.AddRange(kvp.Value);
                }
            }
            return listMessageInfo;
        }

        /// <summary>
        /// Walks every object type and gathers the given use case's list from each type that has
        /// one; if none does, an empty list is returned.
        /// </summary>
        public static List<ConversionMessageInfo> GetMessagesByUseCase(ConversionMessageUseCase useCase)
        {
            List<ConversionMessageInfo> listMessageInfo = new List<ConversionMessageInfo>();
            foreach (KeyValuePair<ConversionMessageObjectType, Dictionary<ConversionMessageUseCase, List<ConversionMessageInfo>>> kvp in errorMessages)
            {
                Dictionary<ConversionMessageUseCase, List<ConversionMessageInfo>> messagePerObjectType =
                    kvp.Value;
                if (messagePerObjectType.ContainsKey(useCase))
                {
                    listMessageInfo.AddRange(messagePerObjectType[useCase]);
                }
            }
            return listMessageInfo;
        }

        public static List<ConversionMessageInfo> GetMessagesByObjectTypeAndUseCase(ConversionMessageObjectType objectType,
            ConversionMessageUseCase useCase)
        {
            List<ConversionMessageInfo> listMessageInfo = new List<ConversionMessageInfo>();
            // Both keys are checked before indexing, so a missing level gives an empty list
            // instead of a KeyNotFoundException.
            if (errorMessages.ContainsKey(objectType) && errorMessages[objectType].ContainsKey(useCase))
            {
                listMessageInfo.AddRange(errorMessages[objectType][useCase]);
            }
            return listMessageInfo;
        }

        public static void AddBeamMappingMessage(string message)
        {
            // String comparison is exact and case-sensitive, so texts that differ only in case or
            // spacing are both kept.
            if (!beanMappingMessages.Contains(message))
            {
                beanMappingMessages.Add(message);
            }
        }

        public static void AddContourPlateMappingMessage(string message)
        {
            if (!contourPlatesMappingMessages.Contains(message))
            {
                contourPlatesMappingMessages.Add(message);
            }
        }

        public static void AddMaterialMappingMessage(string message)
        {
            if (!materialMappingMessages.Contains(message))
            {
                materialMappingMessages.Add(message);
            }
        }

        public static void AddSectionMappingMessage(string message)
        {
            if (!sectionMappingMessages.Contains(message))
            {
                sectionMappingMessages.Add(message);
            }
        }

        public static void AddRebarMappingMessage(string message)
        {
            if (!rebarMappingMessages.Contains(message))
            {
                rebarMappingMessages.Add(message);
            }
        }

        public static void AddWarningMessage(string message)
        {
            if (!warningMessages.Contains(message))
            {
                warningMessages.Add(message);
            }
        }

        public static List<string> GetMaterialMappingMessages()
        {
            return new List<string>(materialMappingMessages);
        }
        public static List<string> GetSectionMappingMessages()
        {
            return new List<string>(sectionMappingMessages);
        }
        public static List<string> GetRebarMappingMessages()
        {
            return new List<string>(rebarMappingMessages);
        }
        public static List<string> GetBeamMappingMessages()
        {
            return new List<string>(beanMappingMessages);
        }

        public static List<string> GetContourPlatesMappingMessages()
        {
            return new List<string>(contourPlatesMappingMessages);
        }

        public static List<string> GetWarningMessages()
        {
            return new List<string>(warningMessages);
        }

        /// <summary>
        /// Clears the error index and all six string lists; without this call, messages from one
        /// conversion stay visible in the next.
        /// </summary>
        public static void ResetMessages()
        {
            errorMessages.Clear();
            beanMappingMessages.Clear();
            contourPlatesMappingMessages.Clear();
            materialMappingMessages.Clear();
            sectionMappingMessages.Clear();
            rebarMappingMessages.Clear();
            warningMessages.Clear();
        }
    }
}
