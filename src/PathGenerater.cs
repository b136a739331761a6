/*
 * Builds a path by chaining cell prefabs one after another. Awake seeds the first I, LR and LL
 * prefabs with default cell data and lays an opening straight run. BuildCell then adds one cell
 * after a given cell, using a model-type code chosen at random. SpawnSingleBlock places each new
 * cell from the previous cell's position and z rotation, records its data in its PathIdentifier
 * and makes it currentPlayerCell, so each spawn continues from the last.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class PathGenerater : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds the most recently awakened generator.
    /// </summary>
    [SerializeField] public static PathGenerater Instance;

    /// <summary>
    /// A random entry is drawn for each spawn, and index 0 of the I, LR and LL lists is also seeded
    /// in Awake, so those lists must not be empty.
    /// </summary>
    [SerializeField] public List<GameObject> I_PathPrefabs;
    [SerializeField] public List<GameObject> LR_PathPrefabs;
    [SerializeField] public List<GameObject> LL_PathPrefabs;
    [SerializeField] public List<GameObject> T_PathPrefabs;

    [SerializeField] public List<PathIdentifier> listOfSpawnCells;

    [SerializeField] public PathIdentifier currentPlayerCell;
    [SerializeField] public PathIdentifier previousPlayerCell;

    /// <summary>
    /// Replaced in Awake by {10, 5, 3}; index 0 is the length of the opening straight, counting its
    /// first cell.
    /// </summary>
    private int[] totalAmountOfModel = new int[3];

    /// <summary>
    /// Lays the first I cell where its prefab stands, then straight cells ahead of it up to
    /// totalAmountOfModel[0] in all.
    /// </summary>
    private void BeginningStraightPart()
    {
        // The copy keeps the prefab's own transform and the PathIdentifier values that Awake wrote
        // onto that prefab.
        currentPlayerCell = GameObject.Instantiate(I_PathPrefabs[0]).GetComponent<PathIdentifier>();
        listOfSpawnCells.Add(currentPlayerCell);
        // With a length of 10 this calls code 0 nine times, each cell 5 below the last on z, so a
        // first cell at z = 0 is followed by cells at z = -5 through -45.
        for (int i = 1; i < totalAmountOfModel[0]; i++)
            SpawnSingleBlock(0, currentPlayerCell);
    }

    /// <summary>
    /// Random.Range with int bounds excludes the maximum, so any index in the list can come out;
    /// any other ModelType value returns null.
    /// </summary>
    private GameObject GetSelectedModelTypeGameObject(Enums.ModelType modelType)
    {
        if (modelType == Enums.ModelType.I)
            return I_PathPrefabs[UnityEngine.Random.Range(0, I_PathPrefabs.Count)];

        else if (modelType == Enums.ModelType.L_R)
            return LR_PathPrefabs[UnityEngine.Random.Range(0, LR_PathPrefabs.Count)];

        else if (modelType == Enums.ModelType.L_L)
            return LL_PathPrefabs[UnityEngine.Random.Range(0, LL_PathPrefabs.Count)];

        else if (modelType == Enums.ModelType.T)
            return T_PathPrefabs[UnityEngine.Random.Range(0, T_PathPrefabs.Count)];

        else
            return null;
    }

    /// <summary>
    /// The chance of each model type depends on how often its code appears among the TheirCell
    /// slots that random.Next(0, 18) can pick.
    /// </summary>
    public void BuildCell(PathIdentifier previousCell)
    {
        int randomCellValue = random.Next(0, 18);
        int nextCellModelType = TheirCell[randomCellValue];
        SpawnSingleBlock(nextCellModelType, previousCell);
    }
    /// <summary>
    /// Ignores rotation: a previous cell at (0, 0, -10) gives (0, 0, -15).
    /// </summary>
    private Vector3 GetPositionBehindOnZ(PathIdentifier previousCell)
    {
        return (new Vector3(0f, 0.0f, -5f) + previousCell.gameObject.transform.position);
    }

    /// <summary>
    /// Steps 5 units from the previous cell according to its z rotation: z 0 goes to -z, 90 to +x,
    /// 180 to +z and 270 to -x. Angles outside the four bands return the world origin.
    /// </summary>
    private Vector3 GetIpathPositionByRotation(PathIdentifier previousCell)
    {
        // z lies in [0, 360) and C# % keeps the dividend's sign, so the result lies in (-360, 0];
        // z = 90 gives -270 and z = 0 gives 0.
        float angleCurrentBasedOnZ = (Mathf.Round(previousCell.gameObject.transform.eulerAngles.z) - 360f) % 360f; // 0, -90, -180, -270
        var previousCellMiddlePos = previousCell.gameObject.transform.position;
        // Matches z = 0 and a rounded z from 5 to 10.
        if (angleCurrentBasedOnZ <= -350f && angleCurrentBasedOnZ >= -355f
            || angleCurrentBasedOnZ >= 0f && angleCurrentBasedOnZ <= 5f)
        {
            return (previousCellMiddlePos - new Vector3(0f, 0f, 5f));
        }
        else if (angleCurrentBasedOnZ >= -100f && angleCurrentBasedOnZ <= -80f)
        {
            return (previousCellMiddlePos - new Vector3(5f, 0f, 0f));
        }
        else if (angleCurrentBasedOnZ >= -185f && angleCurrentBasedOnZ <= -175f)
        {
            return (previousCellMiddlePos + new Vector3(0f, 0f, 5f));
        }
        else if (angleCurrentBasedOnZ >= -280f && angleCurrentBasedOnZ <= -265f)
        {
            return (previousCellMiddlePos + new Vector3(5f, 0f, 0f));
        }
        else
        {
            return new Vector3(0f, 0f, 0f);
        }
    }

    /// <summary>
    /// Uses the same bands as the I-path version, except that z = 90 steps to -x and z = 270 steps
    /// to +x.
    /// </summary>
    private Vector3 GetLR_pathPositionByRotation(PathIdentifier previousCell)
    {
        float angleCurrentBasedOnZ = (Mathf.Round(previousCell.gameObject.transform.eulerAngles.z) - 360f) % 360f; // 0, -90, -180, -270
        var previousCellMiddlePos = previousCell.gameObject.transform.position;
        if (angleCurrentBasedOnZ <= -350f && angleCurrentBasedOnZ >= -355f
            || angleCurrentBasedOnZ >= 0f && angleCurrentBasedOnZ <= 5f)
        {
            return (previousCellMiddlePos - new Vector3(0f, 0f, 5f));
        }
        else if (angleCurrentBasedOnZ <= -80f && angleCurrentBasedOnZ >= -100f)
        {
            return (previousCellMiddlePos + new Vector3(5f, 0f, 0f));
        }
        else if (angleCurrentBasedOnZ >= -185f && angleCurrentBasedOnZ <= -175f)
        {
            return (previousCellMiddlePos + new Vector3(0f, 0f, 5f));
        }
        else if (angleCurrentBasedOnZ >= -280f && angleCurrentBasedOnZ <= -265f)
        {
            return (previousCellMiddlePos - new Vector3(5f, 0f, 0f));
        }
        else
        {
            return new Vector3(0f, 0f, 0f);
        }
    }

    /// <summary>
    /// Yields the same position as GetIpathPositionByRotation for every angle.
    /// </summary>
    private Vector3 GetLL_pathPositionByRotation(PathIdentifier previousCell)
    {
        float angleCurrentBasedOnZ = (Mathf.Round(previousCell.gameObject.transform.eulerAngles.z) - 360f) % 360f; // 0, -90, -180, -270
        var previousCellMiddlePos = previousCell.gameObject.transform.position;
        if (angleCurrentBasedOnZ <= -350f && angleCurrentBasedOnZ >= -355f
            || angleCurrentBasedOnZ >= 0f && angleCurrentBasedOnZ <= 5f)
        {
            return (previousCellMiddlePos - new Vector3(0f, 0f, 5f));
        }
        else if (angleCurrentBasedOnZ >= -100f && angleCurrentBasedOnZ <= -80f)
        {
            return (previousCellMiddlePos - new Vector3(5f, 0f, 0f));
        }
        else if (angleCurrentBasedOnZ >= -185f && angleCurrentBasedOnZ <= -175f)
        {
            return (previousCellMiddlePos + new Vector3(0f, 0f, 5f));
        }
        else if (angleCurrentBasedOnZ >= -280f && angleCurrentBasedOnZ <= -265f)
        {
            return (previousCellMiddlePos + new Vector3(5f, 0f, 0f));
        }
        else
        {
            return new Vector3(0f, 0f, 0f);
        }
    }

    /// <summary>
    /// Checks the stored MiddlePos values, not the transforms, against each referenceDict offset
    /// using Unity's tolerant Vector3 ==. The first match in enumeration order decides; any key
    /// other than Upper, Left or Right gives DownDir, and no match gives Performing_dir.
    /// </summary>
    private Enums.Direction GetNextCellDirection(PathIdentifier currentCell, PathIdentifier previousCell)
    {
        DefaultReference defaultReference = new DefaultReference();
        var currentCellPos = currentCell.MiddlePos;
        var previousCellPos = previousCell.MiddlePos;

        foreach (KeyValuePair<string, Vector3> item in defaultReference.referenceDict)
        {
            if (item.Value + previousCellPos == currentCellPos)
            {
                if (item.Key == "Upper")
                {
                    return Enums.Direction.UpDir;
                }
                else if (item.Key == "Left")
                {
                    return Enums.Direction.LeftDir;
                }
                else if (item.Key == "Right")
                {
                    return Enums.Direction.RightDir;
                }
                else
                {
                    return Enums.Direction.DownDir;
                }
            }
        }
        return Enums.Direction.Performing_dir;
    }

    private void SpawnSingleBlock(int nextCellModelType, PathIdentifier previousCell)
    {
        // Taken before spawning, so it relates currentPlayerCell to previousCell. When they are
        // the same cell, as in BeginningStraightPart, only a zero offset could match.
        var nextCellFinalDirection = GetNextCellDirection(currentPlayerCell, previousCell);
        GameObject selectedModel = null;
        switch (nextCellModelType)
        {
            case 0:
                selectedModel = GameObject.Instantiate(GetSelectedModelTypeGameObject(Enums.ModelType.I));
                selectedModel.transform.position = GetPositionBehindOnZ(previousCell);
                selectedModel.transform.eulerAngles = previousCell.gameObject.transform.eulerAngles;

                break;
            case 1:
                selectedModel = GameObject.Instantiate(GetSelectedModelTypeGameObject(Enums.ModelType.I));
                selectedModel.transform.position = GetIpathPositionByRotation(previousCell);
                selectedModel.transform.eulerAngles = previousCell.gameObject.transform.eulerAngles;

                break;
            case 2:
                selectedModel = GameObject.Instantiate(GetSelectedModelTypeGameObject(Enums.ModelType.L_R));
                selectedModel.transform.position = GetLR_pathPositionByRotation(previousCell);
                selectedModel.transform.eulerAngles = previousCell.gameObject.transform.eulerAngles;

                break;
            case 3:
                selectedModel = GameObject.Instantiate(GetSelectedModelTypeGameObject(Enums.ModelType.L_L));
                selectedModel.transform.position = GetLL_pathPositionByRotation(previousCell);
                selectedModel.transform.eulerAngles = previousCell.gameObject.transform.eulerAngles;

                break;
            case 4:
                selectedModel = GameObject.Instantiate(GetSelectedModelTypeGameObject(Enums.ModelType.L_R));
                selectedModel.transform.position = GetLR_pathPositionByRotation(previousCell);
                // A previous z of 180 gives this corner a z of 270.
                selectedModel.transform.eulerAngles = previousCell.gameObject.transform.eulerAngles + new Vector3(0f, 0f, 90f);

                break;
            case 5:
                selectedModel = GameObject.Instantiate(GetSelectedModelTypeGameObject(Enums.ModelType.L_L));
                selectedModel.transform.position = GetLL_pathPositionByRotation(previousCell);
                selectedModel.transform.eulerAngles = previousCell.gameObject.transform.eulerAngles + new Vector3(0f, 0f, 90f);

                break;
            case 6:
                selectedModel = GameObject.Instantiate(GetSelectedModelTypeGameObject(Enums.ModelType.I));
                selectedModel.transform.position = GetPositionBehindOnZ(previousCell);
                selectedModel.transform.eulerAngles = previousCell.gameObject.transform.eulerAngles + new Vector3(0f, 0f, 90f);
                break;
            default:
                break;
        }

        // GetNextCellDirection reads this stored data on later spawns.
        var spawnedCell = selectedModel.GetComponent<PathIdentifier>();
        spawnedCell.CellDirection = nextCellFinalDirection;
        spawnedCell.CellRotation = selectedModel.transform.rotation;
        spawnedCell.MiddlePos = selectedModel.transform.position;

        // This links later spawns onto this cell when they pass currentPlayerCell as previousCell.
        currentPlayerCell = spawnedCell;

        listOfSpawnCells.Add(spawnedCell);
    }

    private void Awake()
    {
        Instance = this;
        totalAmountOfModel = new int[] { 10, 5, 3 };
        listOfSpawnCells = new List<PathIdentifier>();

        // Only these three prefabs are seeded; T prefabs and later list entries keep their own
        // values.
        var ListOfPathPrefab = new List<GameObject> { I_PathPrefabs[0], LR_PathPrefabs[0], LL_PathPrefabs[0] };
        foreach (GameObject item in ListOfPathPrefab)
        {
            var prefabCell = item.GetComponent<PathIdentifier>();
            prefabCell.CellDirection = Enums.Direction.DownDir;
            prefabCell.CellRotation = item.transform.rotation;
            prefabCell.MiddlePos = item.transform.position;
        }

        // Runs after the list is created and the prefabs are seeded, because it adds to the list
        // and copies a seeded prefab.
        BeginningStraightPart();
    }
}
