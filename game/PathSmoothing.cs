using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
	public class PathSmoothing : MonoBehaviour {
	
	/// <summary>
	/// Any other method leaves the path unchanged, except on A Grid graphs, where line-of-sight
	/// smoothing is applied.
	/// </summary>
	public static Array SmoothPath (Array p, _PathSmoothing method) {
		if (method == _PathSmoothing.Mean) p = WeightedMeanSmoothPath5(p);
		else if (method == _PathSmoothing.LOS) p = LOSPathSmoothing(p);
		else if (method == _PathSmoothing.MeanLOS) p = MeanLOSSmoothing(p);
		else if (NodeGeneratorJS.GetGraphType() == _GraphType.AGrid) p = LOSPathSmoothing(p);	// default for A Grid paths
		
		return p;
	}
	
	/// <summary>
	/// Keeps the interior points where the heading changes, plus the last point. The first point is
	/// never added, and p must hold at least one point.
	/// </summary>
	public static Array GetKeyNodes (Array p) {
		Array keyNodeList = new Array();

		for (int x = 1; x < p.length-1; x++) {
 
			Vector3 previousNode = (Vector3)p[x-1];
			Vector3 thisNode = (Vector3)p[x];
			Vector3 nextNode = (Vector3)p[x+1];
			Vector3 dirToThisNode = (thisNode - previousNode).normalized;
			Vector3 dirToNextNode = (nextNode - thisNode).normalized;
 
			// The normalized directions are compared exactly, so a tiny float difference between
			// two segments counts as a turn.
			if (dirToThisNode != dirToNextNode) keyNodeList.Add(p[x]);
		}
	
		keyNodeList.Add(p[p.length-1]);
		
		
		return keyNodeList;
	}
	
	/// <summary>
	/// Removes points from the passed Array itself and also returns it.
	/// </summary>
	public static Array LOSPathSmoothing (Array p) {
		int i = 0;
		float gridSize = NodeGeneratorJS.GetGridSize();
		float agentRadius = NodeGeneratorJS.nodeGenerator.agentRadius;	// We use this to fire the sphere cast
		bool lost = false;	// in case we lost some smoothing because of the agent's radius we flag it as true (that way we force another pass)
		Vector3 p1;
		Vector3 p3;
	
		// i moves on only when the middle point has to stay. After a removal, p[i] is tested
		// against the new p[i+2], so long straight runs collapse to their two ends.
		while (i+2 < p.length) {
			lost = false;
			p1 = (Vector3)p[i];
			p3 = (Vector3)p[i+2];
			Vector3 direction = p3-p1;
			
			RaycastHit hit;
			// The cast uses the agent's radius, so a gap narrower than the agent keeps the middle
			// point.
			if (!Physics.SphereCast(p1, agentRadius, direction, out hit, Vector3.Distance(p3,p1))) {
				// if we can sphereCast from p1 to p3 then we can remove p2
				
				// go over the 'p1->p3' segment and check every (gridSize*2) step for walkable areas (big help for non-perfectly-aligned colliders)

				int steps = (int)Mathf.Max(1, Mathf.Ceil(Vector3.Distance(p1,p3) / (gridSize*2) ));	// (ceilings) number of times the path should be splitted
				// loop over the path and if all (steps) are within walkable area then it's fine
				bool offWalkableArea = false;
				// Samples start at p1 and stop short of p3. For example, a distance of 10 with
				// gridSize 1 gives 5 samples at 0, 0.2, 0.4, 0.6 and 0.8 of the way.
				for (int x = 0; x < steps; x++) {
					Vector3 point = p1 + ((p3-p1) * (x / (float)steps) );
					// A sample outside the walkable area keeps the middle point. On other graph types
					// only the sphere cast decides.
					if (NodeGeneratorJS.GetGraphType() == _GraphType.Grid && !PathFinderJS.IsWithinWalkableArea(point)) {
						offWalkableArea = true;
						break;
					}
					else if (NodeGeneratorJS.GetGraphType() == _GraphType.AGrid && !PathFinderJS.IsWithinWalkableAreaA(point)) {
						offWalkableArea = true;
						break;
					}
				}
				
				if (!offWalkableArea) p.RemoveAt(i+1);	// fine so we remove the point between p1 & p3
				else lost = true;	// nope: go back
				
			} else {
				// we couldn't SphereCast so there's an obstacle in the way: we go back
				lost = true;
			}
		
			if (lost) i++;	//  if we didn't lose  => stay in place so you look at p1,p3 again and compare them
		}
		
	
		return p;
	}

	/// <summary>
	/// Runs LOS smoothing first. It then pads long segments with points one and two grid steps from
	/// each corner, so the weighted mean that follows bends only near the corners.
	/// </summary>
	public static Array MeanLOSSmoothing (Array p) {
		
		if (p.length < 2) return p;		// not enough points
		
		float gridSize = NodeGeneratorJS.GetGridSize();
		p = LOSPathSmoothing(p);
		
		Vector3 p1;
		Vector3 p2;
		Vector3 p3;
		
		Array p0 = new Array();
		p0.Add(p[0]);	// add first point
		
		float dist12 = Vector3.Distance((Vector3)p[0], (Vector3)p[1]);
		// For example, with gridSize 1 and a first segment 5 long, points 1 and then 2 units along
		// it are inserted after the start.
		if (dist12 > gridSize*2) {
			p2 = (Vector3)p[1];
			p1 = (Vector3)p[0];
			Vector3 dir = (p2-p1).normalized;
			p0.Add(p1 + (dir * gridSize *1));
			p0.Add(p1 + (dir * gridSize *2));
		}
		
		float dist23;
		
		for (int x = 1; x < p.Count-1; x++) {
			p1 = (Vector3)p[x - 1];
			p2 = (Vector3)p[x];
			p3 = (Vector3)p[x + 1];
			
			// if distance is big we add x2 p2 (twice p2) to make mean smoother (only if points are far away else they stop being colinear)
			dist12 = Vector3.Distance(p2,p1);
			dist23 = Vector3.Distance(p2,p3);
			
			// Points are padded behind a corner only when the incoming segment is longer than 5
			// grid steps, but ahead of it when the outgoing one is longer than 2.
			if (dist12 > gridSize*5) {
				Vector3 dir1 = (p1-p2).normalized;
				p0.Add(p2 + (dir1 * gridSize *2));
				p0.Add(p2 + (dir1 * gridSize *1));
			}
			p0.Add(p[x]);
			if (dist23 > gridSize*2) {
				Vector3 dir2 = (p3-p2).normalized;
				p0.Add(p2 + (dir2 * gridSize *1));
				p0.Add(p2 + (dir2 * gridSize *2));
			}
		}
		
		p0.Add(p[p.Count-1]);
		
		p0 = WeightedMeanSmoothPath5(p0);
		
		return p0;
	}
	
	/// <summary>
	/// Start and end points are never moved. Values are overwritten in place, so each point is
	/// averaged with neighbours that were already smoothed. Fewer than 3 points come back
	/// unchanged.
	/// </summary>
	public static Array WeightedMeanSmoothPath5 (Array path) {
		Vector3[] newPath = path.ToBuiltin(typeof(Vector3)) as Vector3[];
		
		// basic operation: p2( (1/4)p1 + (1/4)p2 + (1/4)p3 )	/// 4 = number of operation (weight == 1) | so if we have (0.5: 0.5: 3) then it's (0.5*p1 + 0.5*p2 + 3*p3 / 4, or: (p1/4 + p2/4 + p3* 3)/4
		
		for (int x = 1; x < newPath.Length-1; x++) {	// loop every new node but exclude the start & end
			if (x == 0) {	// start point // (we start & end at 1)
				if (newPath.Length >= 3) {	// not in use cos we loop 1-len-2
					// if statement so we don't assume there's enough lements in Array-nodes: if not: just break the loop
					newPath[x] = (newPath[x] + newPath[x+1] + newPath[x+2]) / 3;
				}
				else break;
			}
			
			else if(x == 1){	// second point
				// With exactly 3 points the middle one becomes the plain mean of all three.
				if (newPath.Length == 3) newPath[x] = (newPath[x-1] + newPath[x] + newPath[x+1]) / 3;
				if (newPath.Length >= 4) {	// not in use cos we loop 1-len-2
					newPath[x] = (newPath[x-1] + newPath[x] + newPath[x+1] + newPath[x+2]) / 4;
				} else break;
			}
			else if (x == newPath.Length-2) {		// second from last point
				if (newPath.Length == 3) newPath[x] = (newPath[x-1] + newPath[x] + newPath[x+1]) / 3;
				if (newPath.Length >= 4) {	// not in use cos we loop 1-len-2
					// The point before last lacks a second neighbour on its right, so it averages
					// two behind, itself and the last.
					newPath[x] = (newPath[x-2] + newPath[x-1] + newPath[x] + newPath[x+1]) / 4;
				} else break;
				
			} else if (x == newPath.Length-1) {	// last point
				if (newPath.Length >= 3) {	// not in use cos we loop 1-len-2
				// if statement so we don't assume there's enough lements in Array-nodes: if not: just break the loop
					newPath[x] = (newPath[x-2] + newPath[x-1] + newPath[x]) / 3;
				}
				else break;
			}
			else {	// normal 
				// basic operation: p2( (1/4)p1 + (1/4)p2 + (1/4)p3 )	/// 4 = number of operation (weight == 1) | so if we have (0.5: 0.5: 3) then it's (0.5*p1 + 0.5*p2 + 3*p3 / 4, or: (p1/4 + p2/4 + p3* 3)/4
				newPath[x] = (newPath[x-2]/2 + newPath[x-1]*(5f/4) + newPath[x]*5 + newPath[x+1]*(5f/4) + newPath[x+2]/2 ) / 8.5f;
			}
		}
		
		return new Array(newPath);
	}
}
