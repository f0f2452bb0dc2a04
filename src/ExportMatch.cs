/// <summary>
/// Ties a source and a target export item together under a relation name. TryMatch creates the
/// relation through the client once both ends have Ids, and keeps the returned id in MatchId.
/// Release deletes the relation by that id.
/// </summary>
class ExportMatch
{
  private string relationName;

  private ExportItem source;
  private ExportItem target;

  private string matchId;

  public ExportMatch(ExportItem sourceItem, ExportItem targetItem, string relation)
  {
    MatchId = string.Empty;

    Source = sourceItem;
    Target = targetItem;

    relationName = relation;
  }

  /// <summary>
  /// Used when the relation id is already known, so Release can delete it without TryMatch ever
  /// running.
  /// </summary>
  public ExportMatch(ExportItem sourceItem, ExportItem targetItem, string relation, string id) : this(sourceItem, targetItem, relation) { MatchId = id; }

  public ExportItem Source
  {
    get { return source; }
    set { source = value; }
  }

  public ExportItem Target
  {
    get { return target; }
    set { target = value; }
  }

  public string MatchId
  {
    get { return matchId; }
    set { matchId = value; }
  }

  /// <summary>
  /// Returns true without submitting when either end lacks an Id; false only when submission
  /// yields an empty id.
  /// </summary>
  public bool TryMatch(ActivationClient client)
  {
    if (Source.Id != string.Empty
      && Target.Id != string.Empty)
    {
      // MatchId is overwritten even when the client returns empty, so any earlier id is lost.
      MatchId = client.CreateRelation(relationName, Source.Id, Target.Id);
      return (MatchId != string.Empty);
    }

    return true;
  }

  public bool Release(ActivationClient client)
  {
    if (MatchId != string.Empty)
    {
      var released = client.DeleteRelation(MatchId);
      // Unlike ExportItem2.Remove, the id is kept when deletion fails, so a later Release retries
      // it.
      if (released)
      { MatchId = string.Empty; }

      return released;
    }

    return true;
  }
}
