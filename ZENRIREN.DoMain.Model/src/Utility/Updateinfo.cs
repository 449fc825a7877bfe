/*
 * XmlSerializer model for an update manifest whose root element is UpdateInfo. It holds version,
 * details, ratio, download address, file name, database and main-app fields, plus a list of items.
 * Each XmlElement name must match the XML exactly, including DownlaodUrl. Any element missing from
 * the XML leaves its property at its default.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZENRIREN.DoMain.Model.Utility
{
    [Serializable]
    [XmlRoot("UpdateInfo")]
    public class Updateinfo
    {
        /// <summary>
        /// 版本
        /// </summary>
        [XmlElement("Version")]
        public string Version { get; set; }

        /// <summary>
        /// 详情
        /// </summary>
        [XmlElement("ShowUpdateDetails")]
        public string ShowUpdateDetails { get; set; }

        /// <summary>
        /// 安装比例
        /// </summary>
        [XmlElement("UpdateRatio")]
        public int UpdateRatio { get; set; }

        /// <summary>
        /// 更新地址
        /// </summary>
        [XmlElement("DownlaodUrl")]
        public string DownlaodUrl { get; set; }

        /// <summary>
        /// Serialized as an Ini element that wraps one Item element per list entry.
        /// </summary>
        [XmlArray("Ini"), XmlArrayItem("Item")]
        public List<Item> Item { get; set; }

        [XmlElement("FileName")]
        public string FileName { get; set; }

        [XmlElement("UpdateDb")]
        public string UpdateDb { get; set; }

        [XmlElement("MainApp")]
        public string MainApp { get; set; }

    }
} 
