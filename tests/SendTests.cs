using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using QLVB.Domain.Entities;
using QLVB.DTO.Truclienthongtinh;
using Xunit;

namespace QLVB.Truclienthong.Tests
{
    public class SendTests
    {
        [Fact]
        public void GuiVanBanAsync_sends_the_document_with_its_attachment_and_records_a_send_row_per_unit()
        {
            using (var env = new TestEnvironment())
            {
                // Number 12 with symbol SNV-VP, so the number-symbol text expected below is
                // "12/SNV-VP".
                env.AddOutgoing(1, 12, "SNV-VP");
                env.A.PhanloaiVanbans.Add(new PhanloaiVanban { intid = 2, strtenvanban = "Công văn", strmavanban = "CV" });
                // Links the document to the type row with id 2, so its name is expected in the
                // body.
                env.A.Vanbandis[0].intidphanloaivanbandi = 2;
                // A partner row whose code is expected to match C. The send rows below expect
                // intiddonvi 9 for C and null for B, which has no such row.
                env.A.Tochucdoitacs.Add(new Tochucdoitac { intid = 9, strmatructinh = "H01.03" });

                // Both recipients go in one call, and the single message's receiving-system-id
                // lists both codes joined by a semicolon.
                Assert.True(env.A.CreateManager().GuiVanBanAsync(1, new[] { env.Vm(env.B), env.Vm(env.C) }).Result);

                var message = env.MessagesTo(env.B, "1.1.0.1").Single();
                var xml = XElement.Parse(message.Xml);
                Assert.Equal("H01.02;H01.03", (string)xml.Element("receiving-system-id"));
                Assert.Equal("H01.01", (string)xml.Element("sending-system-id"));
                Assert.Equal("vb1.txt", (string)xml.Element("attach-files").Element("attach-file").Element("file-name"));
                var body = TestEnvironment.Content(message);
                Assert.Equal("12/SNV-VP", TestEnvironment.Value(body, "so-ky-hieu-van-ban"));
                Assert.Equal("Công văn", TestEnvironment.Value(body, "ten-loai-van-ban"));
                Assert.Equal(env.Org(env.A).Name, TestEnvironment.Value(body, "ten-noi-phat-hanh"));
                // Joins the sender's EdxmlCode, today's date as yyyy/MM/dd and "12/SNV-VP" with
                // commas.
                Assert.Equal(env.Org(env.A).EdxmlCode + "," + DateTime.Today.ToString("yyyy/MM/dd") + ",12/SNV-VP", TestEnvironment.Value(body, "van-ban-goc-id"));
                Assert.Single(env.MessagesTo(env.C, "1.1.0.1"));
                // One send row per recipient, in the order they were passed.
                Assert.Equal(new[] { env.Org(env.B).Name, env.Org(env.C).Name }, env.A.GuiVanbans.Select(g => g.strtendonvi));
                Assert.Equal(new int?[] { null, 9 }, env.A.GuiVanbans.Select(g => g.intiddonvi));
                // The state for document id 1 is expected to be 2 after a successful send.
                Assert.Equal(2, env.A.TrangthaiVBDT[1]);
                // A recipient code with no gateway account makes the whole call return false.
                Assert.False(env.A.CreateManager().GuiVanBanAsync(1, new[] { new OrganizationVM { code = "H01.99", name = "Sở Xây dựng" } }).Result);
            }
        }

        /// <summary>Runs continuations on the thread that waits for them, one at a time, as a web request does.</summary>
        private sealed class RequestContext : SynchronizationContext
        {
            /// <summary>
            /// Posted continuations wait here until the request thread drains them; nothing else
            /// runs them.
            /// </summary>
            public readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

            /// <summary>
            /// Only Post is overridden, so any await that captured this context resumes through
            /// Queue.
            /// </summary>
            public override void Post(SendOrPostCallback callback, object state)
            {
                Queue.Add(() => callback(state));
            }
        }

        [Fact]
        public void GuiVanBanAsync_uploads_the_attachment_inside_a_request_without_blocking_it()
        {
            using (var env = new TestEnvironment())
            {
                env.AddOutgoing(1, 12, "SNV-VP");
                var sent = false;
                var request = new Thread(() =>
                {
                    var context = new RequestContext();
                    SynchronizationContext.SetSynchronizationContext(context);
                    env.A.BeginRequest();
                    var job = env.A.CreateManager().GuiVanBanAsync(1, new[] { env.Vm(env.B) });
                    // Completion is signalled from the default scheduler because this thread is
                    // busy in the loop below. If the send blocked this thread on a queued
                    // continuation, the loop could never run it and the Join would time out.
                    job.ContinueWith(t => context.Queue.CompleteAdding(), TaskScheduler.Default);
                    // Runs continuations one at a time on this thread; the loop ends once
                    // CompleteAdding has run and the queue is empty.
                    foreach (var continuation in context.Queue.GetConsumingEnumerable()) continuation();
                    // The job has finished by now, so Result does not block.
                    sent = job.Result;
                }) { IsBackground = true };

                request.Start();

                // The 30-second limit turns a deadlock into a failed assertion instead of a hung
                // test run.
                Assert.True(request.Join(TimeSpan.FromSeconds(30)), "the request never finished");
                Assert.True(sent);
                Assert.Equal("vb1.txt", (string)XElement.Parse(env.MessagesTo(env.B, "1.1.0.1").Single().Xml).Element("attach-files").Element("attach-file").Element("file-name"));
            }
        }

        [Fact]
        public void LaylaiVBAsync_sends_status_13_to_each_recipient()
        {
            using (var env = new TestEnvironment())
            {
                env.AddOutgoing(1, 12, "SNV-VP");
                var manager = env.A.CreateManager();
                manager.GuiVanBanAsync(1, new[] { env.Vm(env.B), env.Vm(env.C) }).Wait();

                manager.LaylaiVBAsync(1).Wait();

                // LaylaiVBAsync leaves work running after its task completes, so this polls up to
                // ten seconds for C's status message before reading B's.
                TestEnvironment.WaitFor(() => env.MessagesTo(env.C, "6.1.0.1").Length == 1);
                var status = TestEnvironment.Content(env.MessagesTo(env.B, "6.1.0.1").Single());
                Assert.Equal("13", TestEnvironment.Value(status, "StatusCode"));
                Assert.Equal("12/SNV-VP", TestEnvironment.Value(status, "Code"));
                // Each recipient gets its own status message carrying its own EdxmlCode as
                // OrganId.
                Assert.Equal(env.Org(env.B).EdxmlCode, TestEnvironment.Value(status, "OrganId"));
            }
        }

        [Fact]
        public void GuiCapnhatVanBanAsync_sends_an_update_naming_added_and_removed_recipients()
        {
            using (var env = new TestEnvironment())
            {
                env.AddOutgoing(1, 12, "SNV-VP");
                var manager = env.A.CreateManager();
                manager.GuiVanBanAsync(1, new[] { env.Vm(env.B) }).Wait();

                // The result comes back directly, not as a task; id 1 marks success, as opposed to
                // the -1 in the last test.
                var result = manager.GuiCapnhatVanBanAsync(1, new[] { env.Vm(env.C) });

                Assert.Equal(1, result.id);
                var body = TestEnvironment.Content(env.MessagesTo(env.C, "1.1.0.11").Single());
                Assert.Equal("2", TestEnvironment.Value(body, "bussiness-doc-type"));
                Assert.Equal("1", TestEnvironment.Value(body, "document-receiver"));
                var receivers = body.Descendants("receiver").Select(r => (string)r.Element("organ-id") + ":" + (string)r.Element("receiver-type"));
                // C, newly added, is listed with receiver-type 1; B, dropped from the list, is
                // listed with type 2.
                Assert.Equal(new[] { env.Org(env.C).EdxmlCode + ":1", env.Org(env.B).EdxmlCode + ":2" }, receivers);
                // The update appends a send row for C after B's row from the first send.
                Assert.Equal(env.Org(env.C).Name, env.A.GuiVanbans.Last().strtendonvi);
            }
        }

        [Fact]
        public void ThaytheVB_sends_a_replacement_of_the_document_chosen_by_number_and_date()
        {
            using (var env = new TestEnvironment())
            {
                env.AddOutgoing(1, 12, "SNV-VP");
                // Documents 2 and 1 carry numbers 13 and 12, so document 2 can name document 1 by
                // its number.
                env.AddOutgoing(2, 13, "SNV-VP");

                // The earlier document's date is passed as dd/MM/yyyy; the document-id checked
                // below repeats it as yyyy/MM/dd.
                var result = env.A.CreateManager().ThaytheVB(2, new[] { env.Vm(env.B) }, 12, DateTime.Today.ToString("dd/MM/yyyy"));

                Assert.Equal(1, result.id);
                var body = TestEnvironment.Content(env.MessagesTo(env.B, "1.1.0.12").Single());
                Assert.Equal("3", TestEnvironment.Value(body, "bussiness-doc-type"));
                Assert.Equal("13/SNV-VP", TestEnvironment.Value(body, "so-ky-hieu-van-ban"));
                Assert.Equal(env.Org(env.A).EdxmlCode + "," + DateTime.Today.ToString("yyyy/MM/dd") + ",12/SNV-VP", TestEnvironment.Value(body.Element("bussiness"), "document-id"));
                Assert.Equal(env.Org(env.B).EdxmlCode, TestEnvironment.Value(body, "organ-id"));
                Assert.Equal(env.Org(env.B).Name, env.A.GuiVanbans.Single().strtendonvi);
            }
        }

        [Fact]
        public void ThuhoiVB_sends_a_revocation_of_the_document_chosen_by_number_and_date()
        {
            using (var env = new TestEnvironment())
            {
                env.AddOutgoing(1, 12, "SNV-VP");
                env.AddOutgoing(2, 13, "SNV-VP");

                // Document 2 revokes the document found by number 12 and today's date.
                var result = env.A.CreateManager().ThuhoiVB(2, new[] { env.Vm(env.B) }, 12, DateTime.Today.ToString("dd/MM/yyyy"));

                Assert.Equal(1, result.id);
                var responseFor = TestEnvironment.Content(env.MessagesTo(env.B, "1.1.0.10").Single()).Descendants("response-for").Single();
                Assert.Equal("1", TestEnvironment.Value(responseFor.Parent.Parent, "bussiness-doc-type"));
                Assert.Equal("12/SNV-VP", (string)responseFor.Element("code"));
                Assert.Equal(env.Org(env.B).EdxmlCode, (string)responseFor.Element("organ-id"));
            }
        }

        [Fact]
        public void A_replacement_or_revocation_whose_earlier_document_is_not_found_returns_the_gateway_answer()
        {
            using (var env = new TestEnvironment())
            {
                env.AddOutgoing(2, 13, "SNV-VP");
                var manager = env.A.CreateManager();

                var unknownNumber = manager.ThaytheVB(2, new[] { env.Vm(env.B) }, 99, DateTime.Today.ToString("dd/MM/yyyy"));
                // Number 13 exists, but the date is not in dd/MM/yyyy form.
                var badDate = manager.ThuhoiVB(2, new[] { env.Vm(env.B) }, 13, "2026-12-14");

                // Both failures give id -1, with the gateway's answer, holding http_code 400, in
                // message, and neither sends anything to B.
                Assert.Equal(-1, unknownNumber.id);
                Assert.Contains("\"http_code\":\"400\"", unknownNumber.message);
                Assert.Equal(-1, badDate.id);
                Assert.Contains("\"http_code\":\"400\"", badDate.message);
                Assert.Empty(env.MessagesTo(env.B, "1.1.0.12"));
                Assert.Empty(env.MessagesTo(env.B, "1.1.0.10"));
            }
        }
    }
}
