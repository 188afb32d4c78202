namespace Server.ServiceReference.WebAPI.DesktopServer
{
	using System = global::System;
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public  partial class GlobalSourceDefinitionAddedDto
	{
		/// <summary>
		/// The Database Id of the new Global SourceDefinition that is added.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("sourceDefinitionDatabaseId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string SourceDefinitionDatabaseId { get; set; }
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
		
		public static GlobalSourceDefinitionAddedDto FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<GlobalSourceDefinitionAddedDto>(data);
		}
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public  partial class GlobalSourceDefinitionUpdatedDto
	{
		/// <summary>
		/// The Database Id of the Global SourceDefinition that is updated.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("sourceDefinitionDatabaseId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string SourceDefinitionDatabaseId { get; set; }
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
		
		public static GlobalSourceDefinitionUpdatedDto FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<GlobalSourceDefinitionUpdatedDto>(data);
		}
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public  partial class GlobalSourceDefinitionDeletedDto
	{
		/// <summary>
		/// The Source Definition Id that have been for deletion.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("sourceDefinitionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid SourceDefinitionId { get; set; }
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
		
		public static GlobalSourceDefinitionDeletedDto FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<GlobalSourceDefinitionDeletedDto>(data);
		}
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public  partial class TemplateAddedByAnotherWallDto
	{
		[Newtonsoft.Json.JsonProperty("templateId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid TemplateId { get; set; }
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
		
		public static TemplateAddedByAnotherWallDto FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateAddedByAnotherWallDto>(data);
		}
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public  partial class TemplateUpdatedByAnotherWallDto
	{
		[Newtonsoft.Json.JsonProperty("templateId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid TemplateId { get; set; }
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
		
		public static TemplateUpdatedByAnotherWallDto FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateUpdatedByAnotherWallDto>(data);
		}
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public  partial class TemplateDeletedByAnotherWallDto
	{
		/// <summary>
		/// The Template Id that have been for deletion.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("templateId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid TemplateId { get; set; }
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
		
		public static TemplateDeletedByAnotherWallDto FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateDeletedByAnotherWallDto>(data);
		}
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public  partial class GlobalBannerDefinitionAddedDto
	{
		/// <summary>
		/// The Database Id of the new Global BannerDefinition that is added.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("bannerDefinitionDatabaseId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string BannerDefinitionDatabaseId { get; set; }
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
		
		public static GlobalBannerDefinitionAddedDto FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<GlobalBannerDefinitionAddedDto>(data);
		}
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public  partial class GlobalBannerDefinitionUpdatedDto
	{
		/// <summary>
		/// The Database Id of the Global BannerDefinition that is updated.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("bannerDefinitionDatabaseId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string BannerDefinitionDatabaseId { get; set; }
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
		
		public static GlobalBannerDefinitionUpdatedDto FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<GlobalBannerDefinitionUpdatedDto>(data);
		}
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public  partial class GlobalBannerDefinitionDeletedDto
	{
		/// <summary>
		/// The Banner Definition Id that have been for deletion.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("bannerDefinitionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid BannerDefinitionId { get; set; }
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
		
		public static GlobalBannerDefinitionDeletedDto FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<GlobalBannerDefinitionDeletedDto>(data);
		}
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public  partial class GlobalFavouriteDefinitionAddedDto
	{
		/// <summary>
		/// The Database Id of the new Global FavouriteDefinition that is added.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("favouriteDefinitionId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string FavouriteDefinitionId { get; set; }
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
		
		public static GlobalFavouriteDefinitionAddedDto FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<GlobalFavouriteDefinitionAddedDto>(data);
		}
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public  partial class GlobalFavouriteDefinitionDeletedDto
	{
		/// <summary>
		/// The Favourite Definition Id that have been for deletion.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("favouriteDefinitionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid FavouriteDefinitionId { get; set; }
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
		
		public static GlobalFavouriteDefinitionDeletedDto FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<GlobalFavouriteDefinitionDeletedDto>(data);
		}
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public  partial class AddTemplateRequest
	{
		[Newtonsoft.Json.JsonProperty("templateId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid TemplateId { get; set; }
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
		
		public static AddTemplateRequest FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<AddTemplateRequest>(data);
		}
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public  partial class DeleteTemplateRequest
	{
		[Newtonsoft.Json.JsonProperty("templateId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid TemplateId { get; set; }
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
		
		public static DeleteTemplateRequest FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<DeleteTemplateRequest>(data);
		}
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public  partial class UpdateTemplateRequest
	{
		[Newtonsoft.Json.JsonProperty("templateId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid TemplateId { get; set; }
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
		
		public static UpdateTemplateRequest FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateTemplateRequest>(data);
		}
	
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
	public  partial class SetLastOpenLayoutRequest
	{
		[Newtonsoft.Json.JsonProperty("layoutId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid LayoutId { get; set; }
		public string ToJson() 
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}
		
		public static SetLastOpenLayoutRequest FromJson(string data)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<SetLastOpenLayoutRequest>(data);
		}
	
	}

}
