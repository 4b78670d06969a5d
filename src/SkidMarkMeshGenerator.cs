using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws the skid marks of every wheel as one mesh of strips on this object's MeshFilter. Each mark
/// joins the mark it follows into a quad of markWidth; a strip starts anew after -1. Once maxMarks
/// are down the oldest give way. Each quad is drawn with the material of its mark: one submesh for
/// each material in use, and the renderer's materials in the same order.
/// </summary>
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class SkidMarkMeshGenerator : MonoBehaviour
{
    public int maxMarks = 1024;
    public float markWidth = 0.275f;
    // Lifts the marks off the ground so they show on it.
    public float groundOffset = 0.02f;

    Vector3[] centre;
    Vector3[] leftEdge;
    Vector3[] rightEdge;
    int[] joins;
    Material[] materialOf;
    int marks;

    void Awake ()
    {
        centre = new Vector3 [maxMarks];
        leftEdge = new Vector3 [maxMarks];
        rightEdge = new Vector3 [maxMarks];
        joins = new int [maxMarks];
        materialOf = new Material [maxMarks];
    }

    /// <summary>Adds a mark after mark lastIndex (-1: a new strip) and returns its index.</summary>
    public int AddSkidMark (Vector3 pos, Vector3 normal, int lastIndex, Material material)
    {
        int index = marks % maxMarks;
        marks++;
        // The mark that gives way no longer starts a quad for the mark that followed it.
        for (int i = 0; i < maxMarks; i++)
            if (joins [i] == index)
                joins [i] = -1;
        centre [index] = pos + normal * groundOffset;
        joins [index] = lastIndex;
        materialOf [index] = material;
        if (lastIndex != -1)
        {
            Vector3 side = Vector3.Cross (centre [index] - centre [lastIndex], normal).normalized * (markWidth / 2f);
            leftEdge [index] = centre [index] - side;
            rightEdge [index] = centre [index] + side;
            // The first mark of a strip gets its edges from the second.
            if (joins [lastIndex] == -1)
            {
                leftEdge [lastIndex] = centre [lastIndex] - side;
                rightEdge [lastIndex] = centre [lastIndex] + side;
            }
        }
        UpdateMesh ();
        return index;
    }

    void UpdateMesh ()
    {
        List<Vector3> vertices = new List<Vector3> ();
        List<Material> materials = new List<Material> ();
        List<List<int>> triangles = new List<List<int>> ();
        for (int i = 0; i < Mathf.Min (marks, maxMarks); i++)
        {
            if (joins [i] == -1)
                continue;
            int v = vertices.Count;
            vertices.Add (leftEdge [joins [i]]);
            vertices.Add (rightEdge [joins [i]]);
            vertices.Add (leftEdge [i]);
            vertices.Add (rightEdge [i]);
            int m = materials.IndexOf (materialOf [i]);
            if (m == -1)
            {
                m = materials.Count;
                materials.Add (materialOf [i]);
                triangles.Add (new List<int> ());
            }
            triangles [m].AddRange (new[] { v, v + 2, v + 1, v + 2, v + 3, v + 1 });
        }
        Mesh mesh = GetComponent<MeshFilter> ().mesh;
        mesh.triangles = new int [0];
        mesh.vertices = vertices.ToArray ();
        mesh.subMeshCount = materials.Count;
        for (int m = 0; m < materials.Count; m++)
            mesh.SetTriangles (triangles [m].ToArray (), m);
        GetComponent<MeshRenderer> ().materials = materials.ToArray ();
        mesh.RecalculateBounds ();
    }
}
