using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// Low bits pick a subtype under a high-bit category. For example, TextSingleline 0x21 is Text
    /// 0x20 plus 1, so (v &amp; Text) != 0 tests the category.
    /// </summary>
    [TypeConverter(typeof(FieldValueTypeTypeConverter))]
    [Flags]
    public enum FieldValueType
    {
        ///<summary>Used to indicate not specified when seting values</summary>
        NotSpecified                = 0,
        ///<summary>A piece of text/string - not column of text, uses whole <c>31-0</c> byte range</summary>
        Text                        = 0x00000020,   // 32
            ///<summary>Only one line of text, uses half the byte range <c>31-16</c></summary>
            TextSingleline              = 0x00000021,   // 33
            ///<summary>Multiple lines of text, uses half the byte range <c>15-0</c></summary>
            TextMultiline               = 0x00000022,   // 34

        ///<summary>List of available values, use half byte range <c>15-0</c></summary>
        List                        = 0x00000040,
            ///<summary>Does not support user defined values in list, use quarter byte range <c>7-0</c></summary>
            FixedList                   = 0x00000041,
            ///<summary>Supports user defined values in list, use quarter byte range <c>7-0</c></summary>
            OpenList                    = 0x00000042,
            ///<summary>Supportes user defined values in list, but values must be unique, use quarter byte range <c>7-0</c></summary>
            OpenListRestricted          = 0x00000044,
            ///<summary>Supports users selecting more than one value at a time, use quarter byte range <c>7-0</c></summary>
            MultiValueList              = 0x00000048,

        ///<summary>A player field, use half byte range <c>15-0</c></summary>
        Player                      = 0x00000080,
            ///<summary>Player on the offense, use one-eigth byte range <c>7-0</c></summary>
            PlayerOffense               = 0x00000081,
            ///<summary>Player on the defense, use one-eigth byte range <c>7-0</c></summary>
            PlayerDefense               = 0x00000082,
            ///<summary>Player on the offense or defense, use one-eigth byte range <c>7-0</c></summary>
            PlayerBoth                  = 0x00000084,
            ///<summary>Player on the officiating crew, use one-eigth byte range <c>7-0</c></summary>
            PlayerOfficiating           = 0x00000088,

        ///<summary>A team field, use half byte range <c>15-0</c></summary>
        Team                        = 0x00000100,
            ///<summary>The team playing in the game, use one-eigth byte range <c>7-0</c></summary>
            TeamFromGame                = 0x00000101,

        ///<summary>A number value field, use half byte range <c>15-0</c></summary>
        TeamValues                  = 0x00000200,
            ///<summary>A number value field for the offense, use one-eigth byte range <c>7-0</c></summary>
            TeamValuesOffense           = 0x00000201,
            ///<summary>A number value field for the defense, use one-eigth byte range <c>7-0</c></summary>
            TeamValuesDefense           = 0x00000202,

        ///<summary>Custom field type, use full byte range <c>31-0</c></summary>
        Custom                      = 0x00000400,

        ///<summary>Player field (on offense or defense) with custom info, use full byte range <c>31-0</c></summary>
        PlayerFieldValue            = 0x00000800,  //Tracking Player!
            ///<summary>Player on the offense with custom info, use half byte range <c>15-0</c></summary>
            PlayerFieldValueOffense     = 0x00000801,  //Tracking Player!
            ///<summary>Player on the defense with custom info, use half byte range <c>15-0</c></summary>
            PlayerFieldValueDefense     = 0x00000802,  //Tracking Player!
            ///<summary>Player on the offense or defense with custom info, use half byte range <c>15-0</c></summary>
            PlayerFieldValueBoth        = 0x00000803,  //Tracking Player!
            ///<summary>Player on the officating crew with custom info, use half byte range <c>15-0</c></summary>
            PlayerFieldValueOfficiating = 0x00000804  //Tracking Player!
    }
}
