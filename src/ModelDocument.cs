/*
 * Represents an open structural model as an export item. The Model setter reads the record id,
 * name, description and project number from the model. FromXml rebuilds the same document, with
 * its assemblies, reference models, user properties and drawings, from a saved XML node. FromXml
 * and RegisterItems fill the per-key match lists, and Save walks the assembly list by index
 * alongside Parts. Save and SaveDrawings first write or create the model's own record through the
 * workbook exporters and the activation client, then hand each child to its own save step.
 * CommitToModel pushes edited values back into the model and commits them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Tekla.Structures.Model;
using cyrarel;

internal class ModelDocument : ExportItem
{
	private Model model;
	private List<AssemblyNode> parts;
	private string description;
	/// <summary>
	/// When true, Save and SaveDrawings send Description to the activation client and CommitToModel
	/// writes it into project info; the constructor starts it false.
	/// </summary>
	private bool descriptionChanged;
	private List<Drawing2> drawings;
	private string projectNumber;
	private bool projectNumberChanged;
	private List<ReferenceModelEntry> referenceModels;

	public ModelDocument(Model model, ExportImportSettings settings)
        : base(settings)
	{
		// Assigning through the property rather than the field fills Id, Name, Description and
		// ProjectNumber from the model, or empties them when model is null.
		this.Model = model;
		this.parts = new List<AssemblyNode>();
		this.referenceModels = new List<ReferenceModelEntry>();
		this.drawings = new List<Drawing2>();
		// Each document keeps one match list per link key; FromXml, RegisterItems, Save and
		// GetLinks index these two keys directly, so both must exist before any of them runs.
		Matches.Add(AppState.AssemblyLinkKey, new List<ExportMatch>());
		Matches.Add(AppState.ReferenceModelLinkKey, new List<ExportMatch>());
		this.descriptionChanged = false;
		this.projectNumberChanged = false;
	}

	public List<AssemblyNode> Parts
	{
		get
		{
			return parts;
		}
		set
		{
			parts = value;
		}
	}

	public string Description
	{
		get
		{
			return description;
		}
		set
		{
			description = value;
		}
	}

	public bool DescriptionChanged
	{
		get
		{
			return descriptionChanged;
		}
		set
		{
			descriptionChanged = value;
		}
	}

	public List<Drawing2> Drawings
	{
		get
		{
			return drawings;
		}
		set
		{
			drawings = value;
		}
	}

	public Model Model
	{
		get
		{
			return model;
		}
		set
		{
			model = value;
			if (model != null)
			{
				// The record id is read as a user property of a Beam whose identifier is set to 7;
				// Save and SaveDrawings write a newly created id back to the same place.
				Beam projectInfoHolder = new Beam();
				projectInfoHolder.Identifier.ID = 7;
				string id = string.Empty;
				projectInfoHolder.GetUserProperty(StringResources.LookupString(47477), ref id);
				// An empty Id here leads Save and SaveDrawings to create a new record on the
				// client.
				Id = id;
				Name = model.GetInfo().ModelName;
				ProjectInfo projectInfo = model.GetProjectInfo();
				Description = projectInfo.Description;
				ProjectNumber = projectInfo.ProjectNumber;
			}
			else
			{
				Id = string.Empty;
				Name = string.Empty;
				Description = string.Empty;
				ProjectNumber = string.Empty;
			}
		}
	}

	public string ProjectNumber
	{
		get
		{
			return projectNumber;
		}
		set
		{
			projectNumber = value;
		}
	}

	public bool ProjectNumberChanged
	{
		get
		{
			return projectNumberChanged;
		}
		set
		{
			projectNumberChanged = value;
		}
	}

	public List<ReferenceModelEntry> ReferenceModels
	{
		get
		{
			return referenceModels;
		}
		set
		{
			referenceModels = value;
		}
	}

	/// <summary>
	/// The node's attributes override the header values the constructor read from model. Child
	/// elements load only when modelId is non-empty and equals the stored Id; otherwise the
	/// header-only document is returned with no parts, reference models, properties or drawings.
	/// </summary>
	public static ModelDocument FromXml(XmlNode node, Model model, string modelId, ExportImportSettings settings, ConfigNode config)
	{
		ModelDocument document = new ModelDocument(model, settings);
		document.Id = node.Attributes[StringResources.LookupString(48048)].Value;
		document.Name = node.Attributes[StringResources.LookupString(33722)].Value;
		document.Description = node.Attributes[StringResources.LookupString(33911)].Value;
		document.ProjectNumber = node.Attributes[StringResources.LookupString(47951)].Value;
		if (modelId == string.Empty || modelId != document.Id)
		{
			return document;
		}
		foreach (XmlNode item in node.ChildNodes)
		{
			// Child elements are told apart by name; entries rejected by IsValid are dropped
			// without a match, and elements with other names are skipped.
			if (item.Name == StringResources.LookupString(52929))
			{
				AssemblyNode assembly = AssemblyNode.FromXml(item.FirstChild, settings, config);
				if (assembly.IsValid())
				{
					document.Parts.Add(assembly);
					// The wrapper element's attribute supplies the stored link id, and the match
					// is appended in the same order as the assembly, keeping Parts and the match
					// list aligned by index.
					ExportMatch assemblyMatch = new ExportMatch(assembly, document, AppState.AssemblyLinkKey, item.Attributes[StringResources.LookupString(48048)].Value);
					document.Matches[AppState.AssemblyLinkKey].Add(assemblyMatch);
				}
			}
			else if (item.Name == StringResources.LookupString(61486))
			{
				ReferenceModelEntry referenceModel = ReferenceModelEntry.FromXml(item.FirstChild, settings);
				if (referenceModel.IsValid())
				{
					document.ReferenceModels.Add(referenceModel);
					ExportMatch referenceMatch = new ExportMatch(referenceModel, document, AppState.ReferenceModelLinkKey, item.Attributes[StringResources.LookupString(48048)].Value);
					document.Matches[AppState.ReferenceModelLinkKey].Add(referenceMatch);
				}
			}
			else if (item.Name == StringResources.LookupString(53051))
			{
				// Merged into Properties by name, so a repeated name overwrites the earlier kind
				// and value.
				UserProperty.AddProperty(item, document);
			}
			else
			{
				if (item.Name != StringResources.LookupString(48680))
				{
					continue;
				}
				Drawing2 drawing = Drawing2.FromXml(item, settings);
				if (drawing.IsValid())
				{
					document.Drawings.Add(drawing);
				}
			}
		}
		return document;
	}

	/// <summary>
	/// Matches added here are appended after any already loaded from XML, keeping the Parts-to-link
	/// index pairing only when the link list started empty.
	/// </summary>
	public void RegisterItems()
	{
		// Each assembly gets a new match with no stored link id, unlike FromXml, which passes the
		// saved id.
		foreach (AssemblyNode assembly in Parts)
		{
			assembly.BuildLinks();
			Matches[AppState.AssemblyLinkKey].Add(new ExportMatch(assembly, this, AppState.AssemblyLinkKey));
		}
		foreach (ReferenceModelEntry referenceModel in ReferenceModels)
		{
			referenceModel.RegisterChildren();
			Matches[AppState.ReferenceModelLinkKey].Add(new ExportMatch(referenceModel, this, AppState.ReferenceModelLinkKey));
		}
	}

	/// <summary>
	/// The model record is handled in three cases. An existing Id not yet marked Exists gets a row
	/// in the model workbook, which is then saved and exported. An empty Id on a document that does
	/// not exist gets a new record, with both changed flags forced. Every other case only sends the
	/// flagged fields.
	/// </summary>
	public void Save(Dictionary<string, WorkbookExporter> exporters, ActivationClient client, BackgroundWorker worker)
	{
		ModelInfo info = model.GetInfo();
		if (Id != string.Empty && !Exists)
		{
			exporters[StringResources.LookupString(48445)].AddRow(new string[] { Id, info.ModelName, ProjectNumber, Description });
			exporters[StringResources.LookupString(48445)].SaveWorkbook();
			KeywordEntry keyword = AppState.Keywords[AppState.KeywordKind.Model];
			exporters[StringResources.LookupString(48445)].ExportToFile(client, keyword);
		}
		else
		{
			exporters[StringResources.LookupString(48445)].SaveWorkbook();
			if (Id == string.Empty && !Exists)
			{
				// If CreateRecord returns an empty string, the user property and flags are left
				// unchanged, but the name update below still runs with that Id.
				Id = client.CreateRecord(StringResources.LookupString(33144));
				if (Id != string.Empty)
				{
					Beam projectInfoHolder = new Beam();
					projectInfoHolder.Identifier.ID = 7;
					projectInfoHolder.SetUserProperty(StringResources.LookupString(47477), Id);
					ProjectNumberChanged = true;
					DescriptionChanged = true;
				}
				client.UpdateAttribute(Id, StringResources.LookupString(33722), info.ModelName);
			}
			if (ProjectNumberChanged)
			{
				client.UpdateAttribute(Id, StringResources.LookupString(47907), ProjectNumber);
			}
			if (DescriptionChanged)
			{
				client.UpdateAttribute(Id, StringResources.LookupString(33911), Description);
			}
		}
		// Parts and the assembly match list are read by the same index i. The list must therefore
		// hold at least Parts.Count entries in Parts order, or indexing throws
		// ArgumentOutOfRangeException.
		for (int i = 0; i < Parts.Count; i++)
		{
			AssemblyNode assembly = Parts[i];
			ExportMatch match = Matches[AppState.AssemblyLinkKey][i];
			if (assembly.IsExcludedFromExport())
			{
				// The worker advances by one for each assembly whether it is exported or excluded.
				worker.ReportProgress(1);
				continue;
			}
			assembly.Export(exporters, this, worker, client);
			// Only unmodified assemblies whose match has no stored id try to match against the
			// client after export.
			if (!assembly.IsModified && match.MatchId == string.Empty)
			{
				match.TryMatch(client);
			}
		}
		for (int j = 0; j < ReferenceModels.Count; j++)
		{
			ReferenceModels[j].Save(exporters, this, worker);
			worker.ReportProgress(1);
		}
		// Final progress step for the document itself.
		worker.ReportProgress(1);
	}

	/// <summary>
	/// Writes the model record as Save does, except for when a new record is created.
	/// </summary>
	public void SaveDrawings(Dictionary<string, WorkbookExporter> exporters, ActivationClient client, Dictionary<string, List<ModelObject>> modelObjects)
	{
		ModelInfo info = model.GetInfo();
		if (Id != string.Empty && !Exists)
		{
			exporters[StringResources.LookupString(48445)].AddRow(new string[] { Id, info.ModelName, ProjectNumber, Description });
			exporters[StringResources.LookupString(48445)].SaveWorkbook();
			KeywordEntry keyword = AppState.Keywords[AppState.KeywordKind.Model];
			exporters[StringResources.LookupString(48445)].ExportToFile(client, keyword);
		}
		else
		{
			exporters[StringResources.LookupString(48445)].SaveWorkbook();
			// Within this branch the test reduces to an empty Id, because a non-empty Id with
			// Exists false took the first branch. Unlike Save, a document marked as existing but
			// with no Id also gets a new record.
			if (Id == string.Empty || !Exists)
			{
				Id = client.CreateRecord(StringResources.LookupString(33144));
				if (Id != string.Empty)
				{
					Beam projectInfoHolder = new Beam();
					projectInfoHolder.Identifier.ID = 7;
					projectInfoHolder.SetUserProperty(StringResources.LookupString(47477), Id);
					ProjectNumberChanged = true;
					DescriptionChanged = true;
				}
				client.UpdateAttribute(Id, StringResources.LookupString(33722), info.ModelName);
			}
			if (ProjectNumberChanged)
			{
				client.UpdateAttribute(Id, StringResources.LookupString(47907), ProjectNumber);
			}
			if (DescriptionChanged)
			{
				client.UpdateAttribute(Id, StringResources.LookupString(33911), Description);
			}
		}
		// Both folders sit under the application's local user data path; files are copied from the
		// first into the second.
		string localFolder = Path.Combine(Application.LocalUserAppDataPath, StringResources.LookupString(48798));
		string uploadFolder = Path.Combine(Application.LocalUserAppDataPath, StringResources.LookupString(61470));
		foreach (Drawing2 drawing in Drawings)
		{
			// Drawings with no files are skipped entirely: they add no rows and get no default
			// name.
			if (drawing.DrawingFiles.Count <= 0)
			{
				continue;
			}
			if (drawing.Name == string.Empty)
			{
				drawing.Name = StringResources.LookupString(48680);
			}
			drawing.AddDrawingItems(exporters, model, modelObjects);
			foreach (DrawingFile file in drawing.DrawingFiles)
			{
				// Files not marked Removed get a row in the drawing workbook; removed files
				// instead have their client relation replaced by a deleted-drawing relation.
				if (file.State != DrawingFile.FileState.Removed)
				{
					if (file.Id == string.Empty)
					{
						// Gives each file without an Id a unique identifier before its row is
						// written.
						file.Id = Guid.NewGuid().ToString();
					}
					if (Settings.DrawingKeepLocal != ExportImportSettings.DrawingUploadMethod.KeepLocalCopyWithoutUpload)
					{
						// Upload mode: the row carries the file name in two columns plus a
						// converted path. The file is copied only if it is not already in the
						// upload folder, and File.Copy throws if the local source is missing.
						string filePath = file.FilePathEntry.Value.Replace(StringResources.LookupString(39204), StringResources.LookupString(61452));
						exporters[StringResources.LookupString(48701)].AddRow(new string[] { drawing.Id, drawing.Name, drawing.ExportCellContents, Id, file.Id, file.FileDateEntry, file.FileNameEntry, file.Name, file.Name, filePath });
						string targetPath = Path.Combine(uploadFolder, file.Name);
						if (!File.Exists(targetPath))
						{
							File.Copy(Path.Combine(localFolder, file.Name), targetPath);
						}
					}
					else
					{
						// Keep-local mode leaves the upload name column empty and stores the
						// prefixed path without copying anything.
						exporters[StringResources.LookupString(48701)].AddRow(new string[] { drawing.Id, drawing.Name, drawing.ExportCellContents, Id, file.Id, file.FileDateEntry, file.FileNameEntry, string.Empty, file.Name, StringResources.LookupString(47000) + file.FilePathEntry });
					}
					continue;
				}
				// The file relation key is tried first, then the drawing relation key; if neither
				// is found, nothing on the client changes.
				string link = client.FindRelation(AppState.DrawingFileRelationKey, drawing.Id, file.Id);
				if (link == string.Empty)
				{
					link = client.FindRelation(AppState.DrawingRelationKey, drawing.Id, file.Id);
				}
				if (link != string.Empty)
				{
					client.DeleteRelation(link);
					client.CreateRelation(AppState.DeletedDrawingRelationKey, drawing.Id, file.Id);
				}
			}
		}
	}

	public List<ExportItem> GetAllItems()
	{
		// Starts from a copy of Parts, so callers can change the result without altering Parts;
		// each assembly and reference model then appends its own items.
		List<ExportItem> items = new List<ExportItem>(Parts);
		foreach (AssemblyNode assembly in Parts)
		{
			assembly.CollectAll(ref items);
		}
		foreach (ReferenceModelEntry referenceModel in ReferenceModels)
		{
			referenceModel.CollectItems(ref items);
		}
		return items;
	}

	public Dictionary<string, ExportItem> GetItemsByKey()
	{
		// The capacity only covers top-level entries and is a sizing hint; nested items still grow
		// the dictionary.
		Dictionary<string, ExportItem> items = new Dictionary<string, ExportItem>(Parts.Count + ReferenceModels.Count);
		foreach (AssemblyNode assembly in Parts)
		{
			assembly.IndexByKey(ref items);
		}
		foreach (ReferenceModelEntry referenceModel in ReferenceModels)
		{
			referenceModel.CollectItemsByKey(ref items);
		}
		return items;
	}

	public List<ExportMatch> GetLinks()
	{
		List<ExportMatch> links = new List<ExportMatch>();
		// The document's own match lists come first, followed by each assembly's and reference
		// model's links.
		foreach (List<ExportMatch> matches in Matches.Values)
		{
			links.AddRange(matches);
		}
		foreach (AssemblyNode assembly in Parts)
		{
			assembly.CollectLinks(ref links);
		}
		foreach (ReferenceModelEntry referenceModel in ReferenceModels)
		{
			referenceModel.CollectLinks(ref links);
		}
		return links;
	}

	public void CommitToModel(BackgroundWorker worker)
	{
		if (model != null)
		{
			// Project info is fetched and modified once, with only the flagged fields assigned;
			// when neither flag is set it is not touched.
			if (ProjectNumberChanged && DescriptionChanged)
			{
				ProjectInfo projectInfo = model.GetProjectInfo();
				projectInfo.ProjectNumber = ProjectNumber;
				projectInfo.Description = Description;
				projectInfo.Modify();
			}
			else if (ProjectNumberChanged)
			{
				ProjectInfo projectInfo = model.GetProjectInfo();
				projectInfo.ProjectNumber = ProjectNumber;
				projectInfo.Modify();
			}
			else if (DescriptionChanged)
			{
				ProjectInfo projectInfo = model.GetProjectInfo();
				projectInfo.Description = Description;
				projectInfo.Modify();
			}
			foreach (AssemblyNode assembly in Parts)
			{
				if (!assembly.IsExcludedFromExport())
				{
					assembly.ApplyChanges(worker);
				}
				else
				{
					worker.ReportProgress(1);
				}
			}
			foreach (ReferenceModelEntry referenceModel in ReferenceModels)
			{
				referenceModel.Commit(worker);
			}
			// Changes are committed once, after every assembly and reference model has applied its
			// edits. When model is null nothing is written and only the final progress step is
			// reported.
			model.CommitChanges();
		}
		worker.ReportProgress(1);
	}

	public override string ToString()
	{
		return StringResources.LookupString(33144);
	}
}
