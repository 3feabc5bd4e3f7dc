/*
 * Holds an ordered array of path points, hands them out through an endless enumerator, and draws
 * the path in the Scene view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PathDefinition : MonoBehaviour
{
    public Transform[] points;
    public int index; //路径索引

    public IEnumerator<Transform> GetPathsEnumerator()
    {
        if (points == null || points.Length < 1)
            yield break;

        var direction = 1;
        // The public index is reset by each new enumerator and stepped as it runs, so it names the
        // point last handed out.
        index = 0;
        while (true)
        {
            yield return points[index];

            // A single point is yielded forever without stepping.
            if (points.Length == 1)
                continue;

            if (index <= 0)
            {
                direction = 1;
            }
            else if (index >= points.Length - 1)
            {
                // After the last point index becomes -1 and then 0, so the path loops to the
                // start: 3 points give 0, 1, 2, 0, 1, 2.
                direction = 1;
                index = -1;
            }

            index = index + direction;
        }
    }

    public void OnDrawGizmos() //连接点与点之间的线段  在Scene窗口连接点
    {
        if (points == null || points.Length < 2) //最少有2个点才可以画线
            return; //不可以画

        // Null slots are dropped first, so lines join the remaining points across any gaps.
        var futurePoints = points.Where(t => t != null).ToList();

        if (futurePoints.Count < 2) //没有点 保护
            return;

        for (int i = 1; i < futurePoints.Count; i++)
        {
            Gizmos.DrawLine(futurePoints[i - 1].position, futurePoints[i].position); //绘制线段， 第i-1个点到第i个点
        }
    }
}
