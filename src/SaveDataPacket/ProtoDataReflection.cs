/*
 * Builds the protobuf file descriptor for the save-data schema of the SaveDataPacket namespace and
 * exposes it through one read-only property. The static constructor decodes a serialized
 * descriptor held as Base64 text and passes it to FromGeneratedCode with a table that ties each
 * schema enum and message to its C# type, its parser and its property names. No call order is
 * needed, because the runtime runs the static constructor before the first access to Descriptor.
 * All later reads share the one descriptor built there. If that build fails, the class stays
 * unusable.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SaveDataPacket {
/// <summary>
/// The class is static and holds no state apart from the cached descriptor. Nothing is
/// instantiated, and every member is shared by all callers in the process.
/// </summary>
public static class ProtoDataReflection {
  /// <summary>
  /// This field holds the descriptor built by the static constructor, which is the only place that
  /// writes it. Once type initialization succeeds, it stays the same object for the life of the
  /// process and is never reassigned.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// This property gives callers the schema metadata assembled below by FromGeneratedCode. That
  /// metadata includes the file's message and enum descriptors and their fields, which can be used
  /// to look up a message type or to inspect the save layout at run time.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
	  // The getter returns the cached field with no extra work. The first read is what triggers
	  // the static constructor, so callers never see the field before it has been assigned.
	  get { return descriptor; }
  }

  /// <summary>
  /// The static constructor runs once per type, before the first member access, and the runtime
  /// handles concurrent first access. If any step throws, the exception surfaces as a
  /// TypeInitializationException. Examples are a malformed Base64 chunk or a type table that does
  /// not match the descriptor. Every later access to this class then throws again, so a broken
  /// descriptor fails all uses of it rather than a single one.
  /// </summary>
  static ProtoDataReflection() {
	  // The descriptor bytes are spread across many string literals, and the split itself carries
	  // no meaning. string.Concat joins the literals back in their written order, so they must
	  // stay in sequence and unedited. A single changed character either alters the decoded
	  // descriptor or makes FromBase64String throw a FormatException, for instance when the joined
	  // length is not a multiple of four or a character falls outside the Base64 alphabet.
	  byte[] descriptorData = global::System.Convert.FromBase64String(
		  string.Concat(
			"Cg9Qcm90b0RhdGEucHJvdG8SDlNhdmVEYXRhUGFja2V0IqkGCgpQbGF5ZXJE",
			"YXRhEg8KB25vd1RpY2sYEyABKAUSEAoIbm93RmFybWUYFCABKAUSDAoEbmFt",
			"ZRgBIAEoCRIQCghmbG93TW9uZRgCIAEoARISCgpmaXhlZE1vbmV5GAMgASgB",
			"EikKB25vd1RpbWUYBCABKAsyGC5TYXZlRGF0YVBhY2tldC5TYXZlVGltZRIt",
			"Cgp3YXJlaG91c2VzGAUgAygLMhkuU2F2ZURhdGFQYWNrZXQuV2FyZWhvdXNl",
			"EiwKCWl0ZW1QcmljZRgGIAMoCzIZLlNhdmVEYXRhUGFja2V0Lkl0ZW1Qcmlj",
			"ZRIoCgVzdG9jaxgHIAMoCzIZLlNhdmVEYXRhUGFja2V0LlN0b2NrRGF0YRIt",
			"CghpbmR1c3RyeRgIIAMoCzIbLlNhdmVEYXRhUGFja2V0LkNvbXBhbnlEYXRh",
			"EigKB3NhdGRhdGEYCSABKAsyFy5TYXZlRGF0YVBhY2tldC5TQVREYXRhEjAK",
			"CWhvcnNlUmFjZRgKIAEoCzIdLlNhdmVEYXRhUGFja2V0LkhvcnNlUmFjZURh",
			"dGESNAoLYnVpbGRNYW5hZ2UYCyABKAsyHy5TYXZlRGF0YVBhY2tldC5CdWls",
			"ZE1hbmFnZURhdGESLAoHbWVzc2FnZRgMIAMoCzIbLlNhdmVEYXRhUGFja2V0",
			"Lk1lc3NhZ2VEYXRhEjAKC2F1Y3Rpb25EYXRhGA0gASgLMhsuU2F2ZURhdGFQ",
			"YWNrZXQuQXVjdGlvbkRhdGESLgoLY29sbGVjdERhdGEYDiADKAsyGS5TYXZl",
			"RGF0YVBhY2tldC5XYXJlaG91c2USMwoIbWFuYWdlcnMYDyABKAsyIS5TYXZl",
			"RGF0YVBhY2tldC5NYW5hZ2VyTWFuYWdlRGF0YRIuCghob3NwaXRhbBgQIAEo",
			"CzIcLlNhdmVEYXRhUGFja2V0Lkhvc3BpdGFsRGF0YRIsCgdzZXR0aW5nGBEg",
			"ASgLMhsuU2F2ZURhdGFQYWNrZXQuUGxheVNldHRpbmcSLgoKdW5sb2NrRGF0",
			"YRgSIAEoCzIaLlNhdmVEYXRhUGFja2V0LlVuTG9ja0RhdGEidQoRTWFuYWdl",
			"ck1hbmFnZURhdGESLQoIbWFuYWdlcnMYASADKAsyGy5TYXZlRGF0YVBhY2tl",
			"dC5NYW5hZ2VyRGF0YRIxCgx0YWxlbnRNYXJrZXQYAiADKAsyGy5TYXZlRGF0",
			"YVBhY2tldC5NYW5hZ2VyRGF0YSJtCgdTQVREYXRhEjMKBGRhdGEYASADKAsy",
			"JS5TYXZlRGF0YVBhY2tldC5TY2llbmNlQVRlY2hub2xveURhdGESLQoGdXBk",
			"YXRlGAIgAygLMh0uU2F2ZURhdGFQYWNrZXQuVXBkYXRlU0FURGF0ZSJxCgtN",
			"ZXNzYWdlRGF0YRIpCgR0eXBlGAEgASgOMhsuU2F2ZURhdGFQYWNrZXQuTWVz",
			"c2FnZVR5cGUSJgoEdGltZRgCIAEoCzIYLlNhdmVEYXRhUGFja2V0LlNhdmVU",
			"aW1lEg8KB2NvbnRlbnQYAyABKAkiYgoJV2FyZWhvdXNlEhAKCHBhY2tldGlk",
			"GAEgASgJEg4KBml0ZW1pZBgCIAEoCRILCgNudW0YAyABKAISJgoEdHlwZRgE",
			"IAEoDjIYLlNhdmVEYXRhUGFja2V0Lkl0ZW10eXBlIi8KFVNjaWVuY2VBVGVj",
			"aG5vbG95RGF0YRIKCgJpZBgBIAEoCRIKCgJsdhgCIAEoBSJWCg1VcGRhdGVT",
			"QVREYXRlEgoKAmlkGAEgASgJEisKCXN0cmF0VGltZRgCIAEoCzIYLlNhdmVE",
			"YXRhUGFja2V0LlNhdmVUaW1lEgwKBHRpbWUYAyABKAIiNAoMTWFrZU5lZWRJ",
			"dGVtEgoKAmlkGAEgASgJEgsKA251bRgCIAEoBRILCgN1c2UYAyABKAIiaQoJ",
			"SXRlbVByaWNlEgoKAmlkGAEgASgJEhAKCGJ1eVByaWNlGAIgASgCEhEKCXNl",
			"bGxQcmljZRgDIAEoAhIUCgxsYXN0YnV5UHJpY2UYBCABKAISFQoNbGFzdHNl",
			"bGxQcmljZRgFIAEoAiKmAQoJU3RvY2tEYXRhEgoKAmlkGAEgASgJEg4KBm1h",
			"eE51bRgCIAEoAxIQCghnZXRQcmljZRgDIAEoAhIPCgdzZWxsTnVtGAQgASgC",
			"EiYKBHRpbWUYBSABKAsyGC5TYXZlRGF0YVBhY2tldC5TYXZlVGltZRIQCghk",
			"YWlseU51bRgGIAEoAxIPCgdoYXZlTnVtGAcgASgDEg8KB2hpc3RvcnkYCCAD",
			"KAIiNAoIU2F2ZVRpbWUSDAoEWWVhchgBIAEoBRINCgVNb250aBgCIAEoBRIL",
			"CgNEYXkYAyABKAUiJwoJU3RhZmZJbmZvEgsKA251bRgBIAEoBRINCgV3YWdl",
			"cxgCIAEoBSL4AQoMSW5kdXN0cnlEYXRhEg4KBnR5cGVpZBgBIAEoCRIRCglw",
			"cm91ZGN0aWQYAiABKAkSEAoIbGFzdHBsYW4YAyABKAISKQoGc3RhZmZzGAQg",
			"ASgLMhkuU2F2ZURhdGFQYWNrZXQuU3RhZmZJbmZvEisKCXN0YXJ0VGltZRgF",
			"IAEoCzIYLlNhdmVEYXRhUGFja2V0LlNhdmVUaW1lEikKA3N1bhgGIAEoCzIc",
			"LlNhdmVEYXRhUGFja2V0LkluZHVzdHJ5RGF0YRIwCgppbmR1dHlUeXBlGAcg",
			"ASgOMhwuU2F2ZURhdGFQYWNrZXQuSW5kdXN0cnlUeXBlIt0BCgtDb21wYW55",
			"RGF0YRIuCghpbmR1c3RyeRgBIAMoCzIcLlNhdmVEYXRhUGFja2V0LkluZHVz",
			"dHJ5RGF0YRImCgR0aW1lGAIgASgLMhguU2F2ZURhdGFQYWNrZXQuU2F2ZVRp",
			"bWUSDgoGdHlwZWlkGAMgASgJEikKBnN0YWZmcxgEIAEoCzIZLlNhdmVEYXRh",
			"UGFja2V0LlN0YWZmSW5mbxINCgVtb25leRgFIAEoARIsCgdtYW5hZ2VyGAYg",
			"ASgLMhsuU2F2ZURhdGFQYWNrZXQuTWFuYWdlckRhdGEi1QEKDUhvcnNlUmFj",
			"ZURhdGESKQoGSG9yc2VzGAEgAygLMhkuU2F2ZURhdGFQYWNrZXQuSG9yc2VE",
			"YXRhEhAKCHBoYXNlTnVtGAIgASgFEiYKBHRpbWUYAyABKAsyGC5TYXZlRGF0",
			"YVBhY2tldC5TYXZlVGltZRIOCgZtYXhOdW0YBCABKAUSEQoJYWxsQnV5TnVt",
			"GAUgASgDEisKCHdpbkhvcnNlGAYgASgLMhkuU2F2ZURhdGFQYWNrZXQuSG9y",
			"c2VEYXRhEg8KB25vd1NraXAYByABKAUiRQoJSG9yc2VEYXRhEgwKBG9kZHMY",
			"ASABKAISCwoDbnVtGAIgASgFEg4KBmJ1eU51bRgDIAEoAxINCgVyaWdodBgE",
			"IAEoBSKgAQoPQnVpbGRNYW5hZ2VEYXRhEigKBWJ1eUlEGAEgAygLMhkuU2F2",
			"ZURhdGFQYWNrZXQuQnVpbGREYXRhEikKBnNob3dJRBgCIAMoCzIZLlNhdmVE",
			"YXRhUGFja2V0LkJ1aWxkRGF0YRIQCgh0b2RheUZlZRgDIAEoBRImCgR0aW1l",
			"GAQgASgLMhguU2F2ZURhdGFQYWNrZXQuU2F2ZVRpbWUiYgoJQnVpbGREYXRh",
			"EgoKAmlkGAEgASgJEgwKBGNpdHkYAiABKAUSDAoEcm9hZBgDIAEoBRIQCgho",
			"b3VzZU51bRgEIAEoBRILCgNjb20YBSABKAkSDgoGaXNTZWxsGAYgASgIIrwB",
			"CgtNYW5hZ2VyRGF0YRIKCgJpZBgBIAEoCRIqCghsYXN0VGltZRgCIAEoCzIY",
			"LlNhdmVEYXRhUGFja2V0LlNhdmVUaW1lEioKCHdvcmtUaW1lGAMgASgLMhgu",
			"U2F2ZURhdGFQYWNrZXQuU2F2ZVRpbWUSDQoFdmFsdWUYBCABKAISCwoDY29t",
			"GAUgASgJEgwKBHR5cGUYBiABKAkSDwoHY29tcGFueRgHIAEoCRIOCgZsaWtl",
			"aWQYCCABKAkiZQoLQXVjdGlvbkRhdGESJgoEdGltZRgBIAEoCzIYLlNhdmVE",
			"YXRhUGFja2V0LlNhdmVUaW1lEi4KBWl0ZW1zGAIgAygLMh8uU2F2ZURhdGFQ",
			"YWNrZXQuQXVjdGlvbml0ZW1EYXRhIl0KD0F1Y3Rpb25pdGVtRGF0YRIKCgJp",
			"ZBgBIAEoCRIOCgZiaWROdW0YAiABKAUSEAoIbGFzdFRpbWUYAyABKAUSDQoF",
			"c3RhdGUYBCABKAUSDQoFcmFuZ2UYBSABKAUigwQKDEhvc3BpdGFsRGF0YRIP",
			"CgdIcFZhbHVlGAEgASgFEhAKCG5vd1N0YXRlGAIgASgJEisKCXN0YXRlVGlt",
			"ZRgDIAEoCzIYLlNhdmVEYXRhUGFja2V0LlNhdmVUaW1lEjAKCXNraWxsSXRl",
			"bRgEIAMoCzIdLlNhdmVEYXRhUGFja2V0Lkhvc3BpdGFsU2tpbGwSLQoGdXBk",
			"YXRlGAUgAygLMh0uU2F2ZURhdGFQYWNrZXQuVXBkYXRlU0FURGF0ZRIRCgl3",
			"b3JzZW5EYXkYBiABKAUSLAoKd29yc2VuVGltZRgHIAEoCzIYLlNhdmVEYXRh",
			"UGFja2V0LlNhdmVUaW1lEhIKCndvcnNlbmRvd24YCCABKAUSFQoNd29yc2Vu",
			"c3VyZ2VyeRgJIAEoBRITCgtpc09wU3VjY2VzcxgKIAEoCBIPCgdIb3Nkb3du",
			"GAsgASgFEhIKCkhvc3N1cmdlcnkYDCABKAUSCwoDSG9zGA0gASgFEhIKCmhv",
			"c01lZGNpbmUYDiABKAUSDwoHZGVNb25leRgPIAEoAhIPCgdvcE1vbmV5GBAg",
			"ASgCEhAKCG1lZE1vbmV5GBEgASgCEhIKCnRvdGFsTW9uZXkYEiABKAISEQoJ",
			"bGFzdE1vbmV5GBMgASgCEg0KBWlzUGF5GBQgASgIEhEKCXdvcnNlbm1lZBgV",
			"IAEoBSI2Cg1Ib3NwaXRhbFNraWxsEgoKAmlkGAEgASgJEgoKAmx2GAIgASgF",
			"Eg0KBW1vbmV5GAMgASgCIoQBCgtQbGF5U2V0dGluZxIOCgZpc0F1dG8YASAB",
			"KAgSDgoGc3BlZWQyGAIgASgFEg4KBnNwZWVkNBgDIAEoBRIWCg5ob3VzZUF0",
			"dGVudGlvbhgEIAEoCBIWCg5idWlsZEF0dGVudGlvbhgFIAEoCBIVCg1BdWN0",
			"aW9uQXR0aW9uGAYgASgIIsEBCgpVbkxvY2tEYXRhEgwKBGRhdGEYASADKAkS",
			"EQoJZmlyc3REYXRhGAIgAygJEhEKCUd1aWRlU3RlcBgDIAEoBRIPCgdpc0Zp",
			"cnN0GAQgASgIEg8KB2NocmFnZTEYBSABKAgSDwoHY2hyYWdlMhgGIAEoCBIP",
			"CgdjaHJhZ2UzGAcgASgIEgsKA3ZpcBgIIAEoBRIQCghzdXBlclZpcBgJIAEo",
			"BRINCgVmdW5kMhgKIAEoCBINCgVmdW5kNBgLIAEoCCpwCgtNZXNzYWdlVHlw",
			"ZRIJCgVIb3VzZRAAEgkKBUhvcnNlEAESCQoFU3RvY2sQAhILCgdNYW5hZ2Vy",
			"EAMSCwoHQXVjdGlvbhAEEgwKCEhvc3BpdGFsEAUSDAoIQ29tbXBhbnkQBhIK",
			"CgZTeXN0ZW0QByooCghJdGVtdHlwZRIMCghtYXRlcmlhbBAAEg4KCkFjdGlv",
			"bkl0ZW0QASorCgxJbmR1c3RyeVR5cGUSDwoLUHJvZHVjdGxpbmUQABIKCgZN",
			"YXJrZXQQAWIGcHJvdG8z"));
	  // The empty array means the schema imports no other descriptor files. The first list gives
	  // the three top-level enums, and the second gives the twenty-five message types, each with
	  // its parser and C# property names. The runtime matches both lists to the descriptor by
	  // position and finds properties by these names. Reordering, adding or renaming on one side
	  // only therefore breaks initialization or reflection. For example, PlayerData lists twenty
	  // names, so its descriptor message must have twenty fields. The three nulls mean that
	  // message has no oneof groups, nested enums or nested messages.
	  descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
		  new pbr::FileDescriptor[] { },
		  new pbr::GeneratedClrTypeInfo(new[] {typeof(global::SaveDataPacket.MessageType), typeof(global::SaveDataPacket.Itemtype), typeof(global::SaveDataPacket.IndustryType), }, new pbr::GeneratedClrTypeInfo[] {
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.PlayerData), global::SaveDataPacket.PlayerData.Parser, new[]{ "NowTick", "NowFarme", "Name", "FlowMone", "FixedMoney", "NowTime", "Warehouses", "ItemPrice", "Stock", "Industry", "Satdata", "HorseRace", "BuildManage", "Message", "AuctionData", "CollectData", "Managers", "Hospital", "Setting", "UnlockData" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.ManagerManageData), global::SaveDataPacket.ManagerManageData.Parser, new[]{ "Managers", "TalentMarket" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.SATData), global::SaveDataPacket.SATData.Parser, new[]{ "Data", "Update" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.MessageData), global::SaveDataPacket.MessageData.Parser, new[]{ "Type", "Time", "Content" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.Warehouse), global::SaveDataPacket.Warehouse.Parser, new[]{ "Packetid", "Itemid", "Num", "Type" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.ScienceATechnoloyData), global::SaveDataPacket.ScienceATechnoloyData.Parser, new[]{ "Id", "Lv" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.UpdateSATDate), global::SaveDataPacket.UpdateSATDate.Parser, new[]{ "Id", "StratTime", "Time" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.MakeNeedItem), global::SaveDataPacket.MakeNeedItem.Parser, new[]{ "Id", "Num", "Use" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.ItemPrice), global::SaveDataPacket.ItemPrice.Parser, new[]{ "Id", "BuyPrice", "SellPrice", "LastbuyPrice", "LastsellPrice" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.StockData), global::SaveDataPacket.StockData.Parser, new[]{ "Id", "MaxNum", "GetPrice", "SellNum", "Time", "DailyNum", "HaveNum", "History" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.SaveTime), global::SaveDataPacket.SaveTime.Parser, new[]{ "Year", "Month", "Day" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.StaffInfo), global::SaveDataPacket.StaffInfo.Parser, new[]{ "Num", "Wages" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.IndustryData), global::SaveDataPacket.IndustryData.Parser, new[]{ "Typeid", "Proudctid", "Lastplan", "Staffs", "StartTime", "Sun", "IndutyType" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.CompanyData), global::SaveDataPacket.CompanyData.Parser, new[]{ "Industry", "Time", "Typeid", "Staffs", "Money", "Manager" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.HorseRaceData), global::SaveDataPacket.HorseRaceData.Parser, new[]{ "Horses", "PhaseNum", "Time", "MaxNum", "AllBuyNum", "WinHorse", "NowSkip" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.HorseData), global::SaveDataPacket.HorseData.Parser, new[]{ "Odds", "Num", "BuyNum", "Right" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.BuildManageData), global::SaveDataPacket.BuildManageData.Parser, new[]{ "BuyID", "ShowID", "TodayFee", "Time" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.BuildData), global::SaveDataPacket.BuildData.Parser, new[]{ "Id", "City", "Road", "HouseNum", "Com", "IsSell" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.ManagerData), global::SaveDataPacket.ManagerData.Parser, new[]{ "Id", "LastTime", "WorkTime", "Value", "Com", "Type", "Company", "Likeid" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.AuctionData), global::SaveDataPacket.AuctionData.Parser, new[]{ "Time", "Items" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.AuctionitemData), global::SaveDataPacket.AuctionitemData.Parser, new[]{ "Id", "BidNum", "LastTime", "State", "Range" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.HospitalData), global::SaveDataPacket.HospitalData.Parser, new[]{ "HpValue", "NowState", "StateTime", "SkillItem", "Update", "WorsenDay", "WorsenTime", "Worsendown", "Worsensurgery", "IsOpSuccess", "Hosdown", "Hossurgery", "Hos", "HosMedcine", "DeMoney", "OpMoney", "MedMoney", "TotalMoney", "LastMoney", "IsPay", "Worsenmed" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.HospitalSkill), global::SaveDataPacket.HospitalSkill.Parser, new[]{ "Id", "Lv", "Money" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.PlaySetting), global::SaveDataPacket.PlaySetting.Parser, new[]{ "IsAuto", "Speed2", "Speed4", "HouseAttention", "BuildAttention", "AuctionAttion" }, null, null, null),
			new pbr::GeneratedClrTypeInfo(typeof(global::SaveDataPacket.UnLockData), global::SaveDataPacket.UnLockData.Parser, new[]{ "Data", "FirstData", "GuideStep", "IsFirst", "Chrage1", "Chrage2", "Chrage3", "Vip", "SuperVip", "Fund2", "Fund4" }, null, null, null)
		  }));
  }
}
}
