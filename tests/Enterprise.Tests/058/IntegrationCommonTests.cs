/*
 * Checks the integration data structures: a document tree seen through its IDataTree and IFlatTree
 * views, empty cloning of a document node, and a job queue ordered by priority. DocumentTree gives
 * each added key an integer id and keeps a list of roots that shrinks as descending links attach
 * nodes under others. StartingTreeKeys keeps the keys listed in it as roots. Job writes its name
 * to a shared log when executed, so the log shows the order in which the queue ran its jobs.
 */
using System.Collections.Generic;
using JalvoVan.Std.Integration.Common;
using Xunit;

namespace Enterprise.Tests.Part058
{
    public class IntegrationCommonTests
    {
        private class Job : IJob
        {
            private readonly List<string> log;
            private readonly string name;
            public Job(List<string> log, string name, int key) { this.log = log; this.name = name; CompareKey = key; }
            public int CompareKey { get; private set; }
            public bool Execute() { log.Add(name); return true; }
        }

        /// <summary>
        /// Differs from Job only in its type, which ExecuteItemsOfType selects on.
        /// </summary>
        private class OtherJob : Job
        {
            public OtherJob(List<string> log, string name, int key) : base(log, name, key) { }
        }

        private static DocumentNode Node(string file)
        {
            return new DocumentNode(file, "/work", string.Empty, "SolidWorks");
        }

        [Fact]
        public void DocumentTreeLinksChildrenAndKeepsRootsApart()
        {
            DocumentTree tree = new DocumentTree();
            IDataTree data = tree;
            IFlatTree flat = tree;
            // Ids come from AddItem, and both nodes start as roots in the order they were added.
            int asm = tree.AddItem("asm", Node("asm.sldasm"));
            int bolt = tree.AddItem("bolt", Node("bolt.sldprt"));
            Assert.Equal(new[] { asm, bolt }, flat.Roots);

            // A descending link makes the former root a child of the assembly.
            DocumentLink link = new DocumentLink { IsDescending = true };
            // This overload links parent key asm to child key bolt and returns the child's id. It
            // also fills the link's Source and Target with the two ids.
            Assert.Equal(bolt, tree.AddItem("asm", "bolt", data["bolt"], link));
            Assert.Equal(new[] { asm }, flat.Roots);
            Assert.Equal(new[] { bolt }, flat[asm]);
            Assert.Equal(asm, link.Source);
            Assert.Equal(bolt, link.Target);
            Assert.Single(tree.GetLinks(asm));
            Assert.Equal("bolt", flat.GetNodeKey(bolt));
            Assert.Equal("bolt.sldprt", ((IDocumentNode)data["bolt"]).FileName);

            // The same link instance and the same node under a second key are refused.
            Assert.Equal(-1, tree.AddItem("asm", "bolt", data["bolt"], link));
            // -1 is the failure result of both AddItem overloads, and GetNodeId also returns -1
            // for the key that was refused.
            Assert.Equal(-1, tree.AddItem("other", data["asm"]));
            Assert.Equal(-1, data.GetNodeId("other"));
        }

        [Fact]
        public void EmptyCloneKeepsTheKeysWithoutValuesAndLeavesTheNodeAlone()
        {
            DocumentNode node = Node("bolt.sldprt");
            node[1] = "M8";
            node[2] = "steel";

            // The clone keeps keys 1 and 2 with null values, while the original node keeps M8 and
            // steel.
            IDocumentNode clone = node.GetEmptyClone();

            Assert.Equal("M8", node[1]);
            Assert.Equal("steel", node[2]);
            Assert.Equal(new[] { 1, 2 }, ((DocumentNode)clone).Keys);
            Assert.All(((DocumentNode)clone).Values, Assert.Null);
        }

        [Fact]
        public void StartingKeysStayRoots()
        {
            DocumentTree tree = new DocumentTree();
            // bolt is listed before it is added, so the descending link below still attaches it,
            // but it stays a root beside asm.
            tree.StartingTreeKeys.Add("bolt");
            int asm = tree.AddItem("asm", Node("asm.sldasm"));
            int bolt = tree.AddItem("bolt", Node("bolt.sldprt"));
            tree.AddItem("asm", "bolt", ((IDataTree)tree)["bolt"], new DocumentLink { IsDescending = true });
            Assert.Equal(new[] { asm, bolt }, ((IFlatTree)tree).Roots);
        }

        [Fact]
        public void JobQueueRunsByPriorityOnceEachAndByType()
        {
            List<string> log = new List<string>();
            JobQueue queue = new JobQueue();
            queue.Push(new Job(log, "normal", 1));
            // "again" has the same type and CompareKey as "normal". The log shows "again" never
            // runs while "normal" does, after "high". "other" shares key 1 but is an OtherJob, and
            // it is kept.
            queue.Push(new Job(log, "again", 1), JobPriority.High);
            queue.Push(new OtherJob(log, "other", 1), JobPriority.Low);
            queue.Push(new Job(log, "high", 2), JobPriority.High);
            Job low = new Job(log, "low", 3);
            queue.Push(low, JobPriority.Low);

            // RemoveItem returns the priority the job was queued at, and null once the job is
            // gone.
            Assert.Equal(JobPriority.Low, queue.RemoveItem(low));
            Assert.Null(queue.RemoveItem(low));
            // Only the OtherJob runs here. Execute does not run it again later, so it has left the
            // queue.
            queue.ExecuteItemsOfType(typeof(OtherJob));
            Assert.Equal(new[] { "other" }, log);
            queue.Execute();
            Assert.Equal(new[] { "other", "high", "normal" }, log);
            // After Execute, Pop finds nothing.
            Assert.Null(queue.Pop());
        }
    }
}
