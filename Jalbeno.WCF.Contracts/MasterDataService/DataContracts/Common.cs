/*
 * Declares the enums used by the master data contracts. Every member carries EnumMember, so each
 * value is sent by its member name rather than by its number.
 */
namespace Jalbeno.WCF.MasterDataService.Contracts.DataContracts
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public enum ShowOnProductionFieldPage
    {
        [EnumMember]
        TextPage = 0,

        [EnumMember]
        MainPage = 1,
    }

    /// <summary>
    /// Flags with values 1 and 2 lets a step be both kinds at once: 3 sets PreparationStep and
    /// SceneStep together.
    /// </summary>
    [Flags]
    [DataContract]
    public enum PreparationOrSceneStep
    {
        [EnumMember]
        PreparationStep = 1,

        [EnumMember]
        SceneStep = 2,
    }

    [DataContract]
    public enum CommunicationMedium
    {
        [EnumMember]
        Phone = 0,

        [EnumMember]
        MobilePhone = 10,

        [EnumMember]
        Fax = 20,

        [EnumMember]
        Email = 50,

        [EnumMember]
        Url = 60,
    }

    /// <summary>
    /// FemaleAndMale is -1, which keeps it apart from the single-gender values 0 and 1.
    /// </summary>
    [DataContract]
    public enum GenderFilter
    {
        [EnumMember]
        FemaleAndMale = -1,

        [EnumMember]
        Female = 0,

        [EnumMember]
        Male = 1
    }
}
