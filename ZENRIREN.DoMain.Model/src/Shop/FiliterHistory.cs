/*
 * Describes a saved filter entry: its filter type, a name, the stored value as text and the time
 * it was created. Each property except Id writes its backing field and then calls
 * OnPropertyChanged with its own name.
 */
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Enum;
using System;  
namespace ZENRIREN.DoMain.Model.Shop
{  
    public class FiliterHistory:BaseModel
    {
            /// <summary>
            /// Id is a plain auto-property, so setting it raises no change notification, unlike the
            /// other properties.
            /// </summary>
            public int Id{get;set;}
				private ZENRIREN.DoMain.Model.Enum.FiliterTypeEnum _filiterType;
            /// <summary>
            /// 筛选器类型 0表示商品筛选 1表示订单筛选 
            /// </summary>
            public ZENRIREN.DoMain.Model.Enum.FiliterTypeEnum FiliterType{
                get{return _filiterType;}
                set{
                    _filiterType=value;
                    // The field is assigned first, so a listener reading FiliterType during the
                    // notification sees the new value.
                    OnPropertyChanged("FiliterType");
                }
            }
				private string _filiterName;
            /// <summary>
            /// 筛选器名称 
            /// </summary>
            public string FiliterName{
                get{return _filiterName;}
                set{
                    _filiterName=value;
                    OnPropertyChanged("FiliterName");
                }
            }
				/// <summary>
				/// FiliterValue holds the whole filter content as a single string; any structure
				/// inside it is read and written by callers.
				/// </summary>
				private string _filiterValue;
            /// <summary>
            /// 具体值内容 
            /// </summary>
            public string FiliterValue{
                get{return _filiterValue;}
                set{
                    _filiterValue=value;
                    OnPropertyChanged("FiliterValue");
                }
            }
				private DateTime _created;
            /// <summary>
            /// 创建时间 
            /// </summary>
            public DateTime Created{
                get{return _created;}
                set{
                    _created=value;
                    OnPropertyChanged("Created");
                }
            }
    }  
}
